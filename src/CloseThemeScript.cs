/*
 * Hides its own GameObject as soon as a pointer presses on it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class CloseThemeScript : MonoBehaviour, IPointerDownHandler {

    public void OnPointerDown(PointerEventData eventData)
    {
        this.gameObject.SetActive(false);
    }

}
