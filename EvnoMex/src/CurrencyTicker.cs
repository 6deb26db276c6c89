/*
 * Declares StartCounting and a slide-in handler, but every method body is empty, so the component
 * has no effect.
 */
using UnityEngine;

public class CurrencyTicker : MonoBehaviour {

    private void Awake() {

    }

    public void StartCounting() {

    }

    // UI EVENTS METHODS ///////////////////////////////////////////////////////////////
    private void OnSlideInFinish() {
    }
}
