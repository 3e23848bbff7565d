/*
 * Declares a fieldless value type that still takes 40 bytes through its sequential StructLayout
 * size.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct EmptyProjectPromptImpl
{
}
