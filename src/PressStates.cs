/*
 * While a pointer is held down on this UI element, sends the ref_FunctionName message to ref_Class
 * once every frame, stopping on pointer up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PressStates : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {
    public string ref_FunctionName;
    public GameObject ref_Class;
    bool check = false;
    public void OnPointerDown(PointerEventData eventData)
    {
        check = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        check = false;
    }
    void Update()
    {
        if (check == true)
        {
            ref_Class.SendMessage(string.Empty + ref_FunctionName);
        }
    }
}
