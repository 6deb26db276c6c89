using System.Collections.Generic;

/// <summary>
/// Shows queued modals one at a time: it starts locked, and once unlocked it shows the next modal
/// whenever no window is open. It counts every shown window as open until it is closed, hidden or
/// destroyed.
/// </summary>
public class ModalQueue
{
	private Queue<System.Action> queue = new Queue<System.Action>();
	private List<WindowController> openWindows = new List<WindowController>();
	private HashSet<WindowController> watchedWindows = new HashSet<WindowController>();
	private IDialogModalManager dialogModalManager;
	private bool locked = true;

	public ModalQueue()
	{
		WindowController.OnWindowShow += OnWindowShow;
	}

	public int OpenWindows
	{
		get
		{
			openWindows.RemoveAll(window => window == null || !window.gameObject.activeInHierarchy);
			return openWindows.Count;
		}
	}

	public void SetDialogModalManager(IDialogModalManager dialogModalManager)
	{
		this.dialogModalManager = dialogModalManager;
	}

	public void Unlock()
	{
		locked = false;
		ShowNext();
	}

	public void Reset()
	{
		WindowController.OnWindowShow -= OnWindowShow;
	}

	public void Enqueue(DialogModalManager.ModalAction action)
	{
		action.SetDialogModalManager(dialogModalManager);
		Enqueue(action.Show);
	}

	private void Enqueue(System.Action show)
	{
		queue.Enqueue(show);
		ShowNext();
	}

	private void ShowNext()
	{
		if (!locked && queue.Count > 0 && OpenWindows == 0)
		{
			queue.Dequeue()();
		}
	}

	private void OnWindowShow(WindowController window)
	{
		if (!openWindows.Contains(window))
		{
			openWindows.Add(window);
		}
		if (watchedWindows.Add(window))
		{
			window.OnWindowClose += ShowNext;
		}
	}
}
