/*
 * Animates a picture peek. ShowPicture places the moving object at a given transform, and each
 * frame then moves it toward the local origin while it grows from 0.35 to full scale and fades in.
 * Hide runs the same motion backwards, and the object deactivates itself when the factor reaches
 * 0. While a source transform is set, the start point is re-read from it every frame, and
 * showingTime counts unscaled seconds spent shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionPicturePeekController : MonoBehaviour
{
    /// <summary>
    /// Factor units per scaled second, so a full show or hide takes about 1/6 second.
    /// </summary>
    private const float AnimationSpeed = 6f;
    private const float startScale = 0.35f;
    public RawImage rawImage;
    public GameObject movingObject;
    private float showingTime;
    private float animFactor;
    private bool show;
    private Transform startPositionTransform;
    private Vector2 startPosition;

    public float GetShowingTime()
    {
        return showingTime;
    }

    public void ShowPicture(Texture picture, Transform positionTransform)
    {               
        rawImage.texture = picture;
        movingObject.transform.position = positionTransform.position;
        
        startPositionTransform = positionTransform;
        startPosition = movingObject.transform.localPosition; 
        animFactor = 0;
        showingTime = 0;
        show = true;
        UpdateMovingObjectTransform();        
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        show = false;        
    }

    /// <summary>
    /// Deactivation resets the shown time and drops the texture and the source transform.
    /// </summary>
    private void OnDisable()
    {
        showingTime = 0;
        this.rawImage.texture = null;
        startPositionTransform = null;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.B))
        {
            this.show = false;
        }

        // The factor uses scaled time while showingTime uses unscaled time, so a time scale of 0
        // freezes the motion but not the timer.
        float updateChange = Time.deltaTime * AnimationSpeed;
        if (this.show)
        {
            this.showingTime += Time.unscaledDeltaTime;
            this.animFactor += updateChange;
            if (this.animFactor > 1)
            {
                this.animFactor = 1;
            }
        }
        else
        {
            this.showingTime = 0;
            this.animFactor -= updateChange;
            if (this.animFactor <= 0)
            {
                this.gameObject.SetActive(false);
                return;
            }
        }
        this.UpdateMovingObjectTransform();
    }

    private void UpdateMovingObjectTransform()
    {
        Transform t = this.movingObject.transform;
        if (this.startPositionTransform != null)
        {            
            // Re-reading the source position keeps the start point attached to that transform if
            // it moves.
            t.position = this.startPositionTransform.position;
            this.startPosition = t.localPosition;
        }

        t.localPosition = Vector2.Lerp(this.startPosition, new Vector2(0, 0), this.animFactor);
        // At a factor of 0.5 the scale is 0.675.
        float scale = Mathf.Lerp(CollectionPicturePeekController.startScale, 1, this.animFactor);
        t.localScale = new Vector3(scale, scale, 1);
        // Alpha is 1 - (1 - f)^2, which eases out: at f = 0.5 alpha is already 0.75.
        float alpha = 1 - this.animFactor;
        alpha = 1 - alpha * alpha;
        this.rawImage.color = new Color(1, 1, 1, alpha);
    }
}
