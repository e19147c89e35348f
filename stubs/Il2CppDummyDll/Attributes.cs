// Stand-in for Il2CppDummyDll, the attributes a dump of an il2cpp build leaves on its members:
// they only annotate.
using System;

namespace Il2CppDummyDll
{
    public class TokenAttribute : Attribute { public string Token; }
    public class AddressAttribute : Attribute { public string RVA; public string Offset; public string VA; public string Slot; }
    public class FieldOffsetAttribute : Attribute { public string Offset; }
}
