/*
 * Holds the CLM log items read from a module as a property of type ClmLog. Read stores the items
 * and marks the property as read, and Value only reports how many items there are.
 */
namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.ClmLogHandler;
    using Valtabex.Core.Enums;

    public class ClmLogProperty : IReadProperty, IWriteProperty
    {
        public ClmLogProperty()
        {
            // Starts empty and unread but marked as written, so Value reads "0 CLM log items"
            // before any Read.
            this.Items = new ClmLogItem[0];
            this.IsRead = false;
            this.IsWritten = true;
        }

        public PropertyType Type
        {
            get
            {
                return PropertyType.ClmLog;
            }
        }

        /// <summary>The CLM log items read from the module.</summary>
        public ClmLogItem[] Items { get; private set; }

        public string Value
        {
            get
            {
                return $"{this.Items.Length} CLM log items";
            }
        }

        public bool IsRead { get; set; }

        public bool IsWritten { get; set; }

        public void Read(ClmLogItem[] items)
        {
            // A null array is stored as an empty one, so Items.Length in Value never meets null.
            this.Items = items ?? new ClmLogItem[0];
            this.IsRead = true;
        }

        public override string ToString()
        {
            return $"CLM log. {this.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten}";
        }
    }
}
