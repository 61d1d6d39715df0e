using System;
using UnityEngine;

/// <summary>
/// Defines a single achievement, which has complete/incomplete icons, a name, description, an earned flag, and a reward (in Reward Points)
/// </summary>
[Serializable]
public class Achievement
{
	/// <summary>
	/// Name of the achievement
	/// </summary>
	public string Name;
	
	/// <summary>
	/// Description of the achievement
	/// </summary>
	public string Description;
	
	/// <summary>
	/// Unity representation of an incomplete
	/// </summary>
	public Sprite IconIncomplete;
	
	/// <summary>
	/// Unity representation of an complete
	/// </summary>
	public Sprite IconComplete;
	
	/// <summary>
	/// The Game Reward for completing the achievement
	/// </summary>
	public Int32 RewardPoints;
	
	/// <summary>
	/// The progress required for this achievement
	/// </summary>
	public float TargetProgress;
	
	/// <summary>
	/// Is this achievement supposed to be secret?
	/// </summary>
	public Boolean Secret;

    /// <summary>
    /// Hidden from the Inspector but, as a public field of a serializable class, still serialized.
    /// The screens judge completion from saved progress compared against TargetProgress.
    /// </summary>
    [HideInInspector]
    public bool Earned;

    /// <summary>
    /// Allow to store current progress of achievements
    /// </summary>
    private float currentProgress;
}
