/*
 * Three-part MPC hoist protocol version with value equality and an ordering check, used to accept
 * only an exact match with the supported version.
 */
namespace Valtabex.Core.Identification
{
	public class MpcProtocolVersion
	{
		public ushort Major;
		public ushort Minor;
		public ushort Revision;

        public MpcProtocolVersion(ushort major, ushort minor, ushort revision)
        {
			Major = major;
			Minor = minor;
			Revision = revision;
        }

		/// <summary>
		/// Packs the parts so that comparison is by major, then minor, then revision. For example,
		/// 8.0.0 gives 8 &lt;&lt; 32 = 34359738368.
		/// </summary>
		private ulong toInt64()
            => ((ulong)Major << 32) + ((ulong)Minor << 16) + (ulong)Revision;

		/// <summary>
		/// True when the argument is newer than this instance, not the other way round.
		/// </summary>
		public bool IsNewer(MpcProtocolVersion version)
			=> version.toInt64() > this.toInt64();

		/// <summary>
		/// Identification requires an exact Equals match with this value.
		/// </summary>
		public static MpcProtocolVersion SupportedVersion = new MpcProtocolVersion(8, 0, 0);

        public override bool Equals(object obj)
        {
			var other = obj as MpcProtocolVersion;
			return other != null && other.toInt64() == this.toInt64();
		}

        public override string ToString()
			=> $"{Major}.{Minor}.{Revision}";
    }
}
