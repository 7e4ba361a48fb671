namespace SolveTra
{
	/// <summary>
	/// 间距模式
	/// </summary>
	public enum SpacingMode
	{
		/// <summary>
		/// Comments give the area each mode puts spacing in.
		/// </summary>
		None,  //没有间距
		Uniform, //整个区域统一使用相同的间距值
		BetweenItemsOnly,  //仅在元素之间
		StartAndEndOnly   //仅开始和结束时
	}
}
