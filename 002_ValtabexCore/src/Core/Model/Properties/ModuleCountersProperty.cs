/*
 * Exposes a Counters collection as a readable and writable property. The flags are not stored
 * here: IsWritten is true once AnyToWrite finds nothing pending, and IsRead is true once AnyToRead
 * finds nothing pending. Value returns the Counters text from ToString.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.CountersHandler;
    using Valtabex.Core.Enums;

    public class ModuleCountersProperty : Counters, IReadProperty, IWriteProperty
    {
        public ModuleCountersProperty(int numberOfCounter) : base(numberOfCounter)
        {
        }

        public ModuleCountersProperty()
        {
        }

        public bool IsWritten
        {
            get
            {
                return !this.AnyToWrite();
            }
        }

        public bool IsRead
        {
            get
            {
                return !this.AnyToRead();
            }
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.ModuleCounters;
            }
        }

        public string Value
        {
            get
            {
                return this.ToString();
            }
        }
    }
}
