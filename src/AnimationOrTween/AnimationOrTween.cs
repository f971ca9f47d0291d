namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse
	}

	/// <summary>
	/// Reverse and Forward are -1 and 1, with Toggle at 0 between them.
	/// </summary>
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Where a tween or animation should start when its enable condition is met.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// What to do when a tween or animation's disable condition is met.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values match Direction: -1 disables after reverse, 1 after forward, 0 never disables.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
