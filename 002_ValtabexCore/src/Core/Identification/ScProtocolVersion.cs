/*
 * Three-part SC hoist protocol version with value equality and an ordering check, used to accept
 * only an exact match with the supported version.
 */
namespace Valtabex.Core.Identification
{
	public class ScProtocolVersion
	{
		public ushort Major;
		public ushort Minor;
		public ushort Revision;

        public ScProtocolVersion(ushort major, ushort minor, ushort revision)
        {
			Major = major;
			Minor = minor;
			Revision = revision;
        }

		/// <summary>
		/// Packs the parts so that comparison is by major, then minor, then revision. For example,
		/// 2.0.0 gives 2 &lt;&lt; 32 = 8589934592.
		/// </summary>
		private ulong toInt64()
            => ((ulong)Major << 32) + ((ulong)Minor << 16) + (ulong)Revision;

		/// <summary>
		/// True when the argument is newer than this instance, so passing SupportedVersion asks
		/// whether the device is older.
		/// </summary>
		public bool IsNewer(ScProtocolVersion version)
			=> version.toInt64() > this.toInt64();

		/// <summary>
		/// Identification requires an exact Equals match with this value.
		/// </summary>
		public static ScProtocolVersion SupportedVersion = new ScProtocolVersion(2, 0, 0);

        public override bool Equals(object obj)
        {
			var other = obj as ScProtocolVersion;
			return other != null && other.toInt64() == this.toInt64();
		}

        public override string ToString()
			=> $"{Major}.{Minor}.{Revision}";
    }
}
