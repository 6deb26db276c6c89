/*
 * Animates a number as a row of digit carousels that appear one after another. On enable it reads
 * the digits of myTextField, hides the source text and the template, and clones myCarouselBase
 * once per digit under myMask. Each clone's strip is labelled around its digit. Update then
 * activates one clone every offsetAmt seconds, left to right. On disable the clones are destroyed
 * and contraOffset is restored to the value saved in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 

using UnityEngine.UI; 

public class ticker : MonoBehaviour {
	public Text myTextField; 
	public int xOffset; 
	public GameObject myCarouselBase; 
	public GameObject[] myCarouselArray; 
	public GameObject myMask; 
	private int myNumDigits;

	public float offsetAmt; 
	public float contraOffset; 
	
	private float previousContraOffset; 

	// Use this for initialization
	private void Awake () {
		previousContraOffset = contraOffset;

	}

	private void Start() {
	}

	private void OnEnable() {
		if (myCarouselArray != null) {
			for (int i = 0 ; i < myCarouselArray.Length; i++) {
				myCarouselArray[i].SetActive(false); 		
			}
		}
		currentStep = 0; 
		secsToNext = offsetAmt; 
		isInitialized = false; 
		doInitTicker(); 
	}

	private void OnDisable(){
		isInitialized = false;
		for (int i = myCarouselArray.Length; i > 0; i--) {

			Destroy(myCarouselArray[i-1]); 
		}
		myCarouselArray = null; 
		// contraOffset may have been zeroed for a number that is not two digits, so the Awake
		// value is put back before the next enable.
		contraOffset = previousContraOffset; 	

	}


	private void doInitTicker() {
		myCarouselBase.SetActive(false); 
		myTextField.transform.gameObject.SetActive(false); 
		
		string mystring = myTextField.text; 
		
		// Every character must be a digit; int.Parse throws for characters such as a comma or a
		// minus sign.
		int[] myNums = doSplitText(mystring); 
		
		myNumDigits = myNums.Length; 
		
		myCarouselArray = new GameObject[myNumDigits]; 

		// The contra offset applies only to two-digit numbers: the first carousel moves right by
		// it and the second moves left.
		if (myNumDigits != 2) {
			contraOffset = 0; 
		}
		for (int i = 0; i < myNumDigits; i++) {
			myCarouselArray[i] = Instantiate(myCarouselBase, myCarouselBase.transform.position, transform.rotation) as GameObject; 
			// With the second argument true, the clone keeps its world position under the mask;
			// only its local scale is reset to one.
			myCarouselArray[i].transform.SetParent(myMask.transform,true); 
			myCarouselArray[i].transform.localScale = new Vector3(1.0f,1.0f,1.0f); 

			Transform myObject = myCarouselArray[i].transform.GetChild(0); 

			doSetLabels(myObject, myNums[i]); 
			
			RectTransform carouselTransform = myCarouselArray[i].transform as RectTransform; 
			Vector2 carouselPos = carouselTransform.anchoredPosition; 
			(carouselPos.x) += (i ==0 ? contraOffset : -contraOffset); 
			carouselTransform.anchoredPosition = carouselPos; 
		}

		isInitialized = true; 
	}

	private bool isInitialized; 
	private float secsToNext;
	private int currentStep; 

	// Update is called once per frame
	void Update () {
		if (isInitialized) {
			// currentStep counts the activated carousels; once it reaches the array length, Update
			// does nothing until the next enable rebuilds the row.
			if (currentStep < myCarouselArray.Length) {
				secsToNext -= Time.deltaTime; 
				
				if (secsToNext <= 0) {
					secsToNext = offsetAmt; 
					myCarouselArray[currentStep++].SetActive(true); 
				}
				
			}		
		}
	}

	public void doSetLabels(Transform myObject, int myNum) {
		int numChildren = myObject.childCount; 
		
		for (int i = 0; i < numChildren; i++) {
			Transform child = myObject.GetChild(i); 
			
			Text labelTextField = child.GetComponent<Text>(); 
			// Child i shows myNum + 1 - i, wrapped into 0 to 9. For digit 0, child 0 shows 1,
			// child 1 shows 0, and child 2's -1 becomes 9; for digit 9, child 0's 10 becomes 0.
			int label = myNum+1-i; 
			
			if (label < 0) {
				// label gets abs
				label = Mathf.Abs(label); 
				//subtract from num cells 
				label = 10-label; 
			}
			if (label > 9) {
				label -=10; 
			}
			labelTextField.text = label.ToString(); 
		}
	}
	private int[] doSplitText(string myText) {
		int[] array = new int[myText.Length]; 

		for (int i = 0; i < myText.Length; i++) {
			 string ch = myText[i].ToString(); 
			array[i] = int.Parse(ch); 
		}
		return array; 
	}

	/// <summary>
	/// A coroutine that activates one object after offsetAmt seconds; Update's reveal keeps its own
	/// timer instead of calling this.
	/// </summary>
	public IEnumerator doEnable(GameObject myObject) {
		yield return new WaitForSeconds(offsetAmt); 
		myObject.SetActive(true); 
	}
}
