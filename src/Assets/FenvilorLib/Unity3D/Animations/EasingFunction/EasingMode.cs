namespace Assets.FenvilorLib.Unity3D.Animations.EasingFunction
{
	/// <summary>
	/// Defines the common easing modes.
	/// </summary>
	public enum EasingMode
	{
		/// <summary>
		/// Easing takes place at the beginning of the transition.
		/// </summary>
		EaseIn,
		/// <summary>
		/// Easing takes place at the end of the transition.
		/// </summary>
		EaseOut,
		/// <summary>
		/// Easing takes place at both the beginning and end of the transition.
		/// </summary>
		EaseInOut,
		/// <summary>
		/// Easing switches half way through the transition from EaseOut to EaseIn
		/// </summary>
		EaseOutIn
	}
}
