/*
 * Combinable target flags; Itself equals Default (1), and WithMembers combines Members and Itself
 * into 3.
 */
using System;

namespace OrderFormLogic.Annotations
{
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = 1,
        Itself = Default,
        Members = 2,
        WithInheritors = 4,
        WithMembers = Members | Itself,
    }
}
