using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen steering wheel. While held it turns with the pointer round its centre, up to
/// maxAngle degrees each way; let go, it turns back to straight at returnSpeed degrees a second.
/// </summary>
public class Direction : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
	public float maxAngle = 180f;
	public float returnSpeed = 360f;
	float angle;
	float lastPointerAngle;
	bool held;

	public void OnPointerDown(PointerEventData eventData)
	{
		held = true;
		lastPointerAngle = PointerAngle(eventData);
	}
	public void OnDrag(PointerEventData eventData)
	{
		// The wheel turns as far as the pointer went round the centre since the last event.
		float pointerAngle = PointerAngle(eventData);
		angle = Mathf.Clamp(angle + Mathf.DeltaAngle(lastPointerAngle, pointerAngle), -maxAngle, maxAngle);
		lastPointerAngle = pointerAngle;
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		held = false;
	}
	// Update is called once per frame
	void Update()
	{
		if (!held)
			angle = Mathf.MoveTowards(angle, 0, returnSpeed * Time.deltaTime);
		transform.rotation = Quaternion.Euler(0, 0, angle);
	}
	// The pointer's angle round the wheel's centre in screen points, counter-clockwise from the right.
	float PointerAngle(PointerEventData eventData)
	{
		return Mathf.Atan2(eventData.position.y - transform.position.y, eventData.position.x - transform.position.x) * Mathf.Rad2Deg;
	}
	/// <summary>
	/// The turn as a fraction of maxAngle, -1..1, counter-clockwise positive.
	/// </summary>
	public float GetAngle()
	{
		return angle / maxAngle;
	}
}
