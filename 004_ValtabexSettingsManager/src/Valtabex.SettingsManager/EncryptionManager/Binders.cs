/*
 * Resolves each serialized type name against the executing assembly, ignoring the assembly name
 * stored in the stream.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Valtabex.SettingsManager.EncryptionManager
{
    public sealed class CurrentAssemblyDeserializationBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            return Type.GetType(String.Format("{0}, {1}", typeName, Assembly.GetExecutingAssembly().FullName));
        }
    }
}
