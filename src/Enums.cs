/*
 * Enumerations that pick control options: loading animation style, scroll direction, the kind of
 * text an input box accepts, and ribbon item layout.
 */
using System;

namespace SolveTra
{
    public enum LoadingStyle
    {
        Style0,
        Style1
    }
    /// <summary>
    /// 滚动方向
    /// </summary>
    public enum ScrollDirection
    {
        Vertical,
        Horizontal
    }

    /// <summary>
    /// 输入框输入类型
    /// </summary>
    public enum InputTypes
    {
        String,
        UInt,
        Int,
        Number
    }

    public enum RibbonContentItemSize
    {
        Small,  //图标和文字水平显示
        Large   //文字在图标下方显示
    }
}
