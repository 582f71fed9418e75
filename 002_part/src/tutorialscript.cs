/// <summary>
/// A MonoBehaviour with no fields or methods of its own.
/// </summary>
[System.Serializable]
public class tutorialscript : UnityEngine.MonoBehaviour {}
