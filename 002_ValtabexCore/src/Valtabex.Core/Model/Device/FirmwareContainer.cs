/*
 * Holds a firmware image with its version and an optional preloader image. Both constructors set
 * Preloader to an empty array when no preloader is supplied, so code that builds through them can
 * test its Length rather than check for null.
 */
namespace Valtabex.Core.Model {
    public struct FirmwareContainer {


        public byte[] Preloader { get; }

        public byte[] Firmware { get; }

        public SuperFirmwareVersion Version { get; }

        public FirmwareContainer(SuperFirmwareVersion version, byte[] firmware) {

            this.Version = version;
            this.Firmware = firmware;

            this.Preloader = new byte[0];

        }

        /// <summary>
        /// For wifi modules there is a need for a preloader and a firmware image
        /// </summary>
        public FirmwareContainer(SuperFirmwareVersion version, byte[] firmware, byte[] preloader) {

            this.Version = version;
            this.Firmware = firmware;

            // A null preloader is replaced by an empty array rather than stored.
            if(preloader != null) {

                this.Preloader = preloader;

            } else {

                this.Preloader = new byte[0];

            }
        }
    }
}
