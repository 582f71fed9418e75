/// <summary>
/// Names the three coordinate axes, X, Y and Z, as serializable values.
/// </summary>
[System.Serializable]
public enum ConstraintAxis
{
   X,
   Y,
   Z,
}
