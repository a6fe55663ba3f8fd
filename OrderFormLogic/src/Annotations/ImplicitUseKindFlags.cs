/*
 * Combinable use kinds; Default (7) sets Access, Assign and fixed-signature instantiation, but not
 * the 8 bit.
 */
using System;

namespace OrderFormLogic.Annotations
{
    [Flags]
    public enum ImplicitUseKindFlags
    {
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }
}
