// Stand-in for Odin Inspector (Sirenix.OdinInspector): editor attributes that only annotate.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class BoxGroupAttribute : Attribute { public BoxGroupAttribute(string group) { } }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class FoldoutGroupAttribute : Attribute { public FoldoutGroupAttribute(string group) { } }
}
