/*
 * Button values are powers of two so they combine as flags, for example OK | Cancel = 3.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SolveTra
{
    [Flags]
    public enum CUIMessageBoxButtons
    {
        OK = 1,
        Cancel = 2,
        Yes = 4,
        No = 8
    }
    public enum CUIMessageBoxIcons
    {
        None,
        Notice,
        Warning,
        Error
    }
    /// <summary>
    /// None = 0 stands for no result.
    /// </summary>
    public enum CUIMessageBoxResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No
    }
}
