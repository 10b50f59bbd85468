/*
 * A hold-to-repeat UI button: while the pointer is down, every frame it sends the message named
 * ref_FunctionName to ref_Class, stopping when the pointer is released.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HelicopterButtonsControl : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{

	public string ref_FunctionName;
	public GameObject ref_Class;

	bool  check;
	string buttonName;
	// Use this for initialization
	void Start()
	{
		buttonName = gameObject.name;
	}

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
		if (check == true) {
			ref_Class.SendMessage ("" + ref_FunctionName);
		}


	}
}
