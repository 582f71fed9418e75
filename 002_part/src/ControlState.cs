/// <summary>
/// Seven serializable states named for stages of touch, movement and camera control.
/// </summary>
[System.Serializable]
public enum ControlState
{
   WaitingForFirstTouch,
   WaitingForSecondTouch,
   MovingCharacter,
   WaitingForMovement,
   ZoomingCamera,
   RotatingCamera,
   WaitingForNoFingers,
}
