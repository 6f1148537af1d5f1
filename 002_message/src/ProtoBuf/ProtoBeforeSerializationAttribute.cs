using System;
using System.ComponentModel;

namespace ProtoBuf
{
    /// <summary>
    /// Indicates a method that should be invoked prior to serialization. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    [ImmutableObject(true)]
    public sealed class ProtoBeforeSerializationAttribute : Attribute
    {
        
    }
}
