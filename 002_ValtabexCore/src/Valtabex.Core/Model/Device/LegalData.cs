namespace Valtabex.Core.Model
{
    /// <summary>
    /// Container for legal data.
    /// </summary>
    public struct LegalData
    {
        /// <summary>
        /// Specific value identifying the scale version.
        /// </summary>
        public ushort ScaleVersion;

        /// <summary>
        /// Unique ID for each load cell.
        /// </summary>
        public ushort ScaleId;

        /// <summary>
        /// Counter indentifying the amount off changes.
        /// </summary>
        public byte ChangeCounter;

        /// <summary>
        /// Earth's gravity.
        /// </summary>
        public float LocalGravity;


        /// <summary>
        /// Initializes a new instance of the <see cref="LegalData"/> struct.
        /// </summary>
        /// <param name="scaleVersion">Legal data scale version.</param>
        /// <param name="scaleId">Legal data scale ID.</param>
        /// <param name="changeCounter">Legal data change counter.</param>
        /// <param name="localGravity">Legal data local gravity.</param>
        public LegalData(ushort scaleVersion, ushort scaleId, byte changeCounter, float localGravity)
        {
            this.ScaleVersion = scaleVersion;
            this.ScaleId = scaleId;
            this.ChangeCounter = changeCounter;
            this.LocalGravity = localGravity;
        }
    }
}
