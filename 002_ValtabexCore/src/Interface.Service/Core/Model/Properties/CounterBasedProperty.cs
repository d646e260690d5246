namespace Valtabex.Core.Model.Properties
{
    using Valtabex.Core.Enums;

    public abstract class CounterBasedProperty : IReadProperty, IWriteProperty
    {
        protected CounterBasedProperty(PropertyType type)
        {
            this.Count = 0;
            this.IsRead = false;
            this.IsWritten = true;
            this.Type = type;
        }

        protected CounterBasedProperty(PropertyType type, int value)
        {
            this.Count = value;
            this.IsRead = true;
            this.IsWritten = false;
            this.Type = type;
        }

        public bool IsRead { get; set; }

        public PropertyType Type { get; }

        public string Value
        {
            get
            {
                return this.Count.ToString();
            }
        }

        /// <summary>
        /// Setting Count directly leaves both flags unchanged.
        /// </summary>
        public int Count { get; set; }

        public bool IsWritten { get; set; }

        public void Read(int count)
        {
            this.Count = count;
            this.IsRead = true;
        }
    }
}
