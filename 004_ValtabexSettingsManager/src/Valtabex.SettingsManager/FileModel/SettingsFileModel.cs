/*
 * Holds one settings file's identity (file name, varenummer, revision, checksum, firmware limit,
 * nomenclature) and its decoded contents (serial number, password, line count, and parameter,
 * counter and constraint lists). The JSON constructor fills only the identity fields and leaves
 * the contents null. The other constructor fills the contents, and LoadEncryptedFile overwrites
 * them on an existing instance, also setting ProductLabel, which neither constructor sets.
 * ToString renders the contents as CRLF-separated text and needs SettingsList to be non-null.
 * Equality and hashing look only at identity fields plus Directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.SettingsManager.Enums;
using Newtonsoft.Json;

namespace Valtabex.SettingsManager.FileModel
{
    [Serializable]
    public class SettingsFileModel : IFileModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing, matching parameters to JSON
        /// properties by name, so renaming a parameter changes which property feeds it.
        /// </summary>
        [JsonConstructor]
        public SettingsFileModel(string fileName, string varenummer, int revision, byte[] checksum, int latestAllowedFirmwareVersion, string nomenclature, SettingsFileType fileType)
        {
            Filename = fileName;
            Varenummer = varenummer;
            Revision = revision;
            Checksum = checksum;
            LatestAllowedFirmwareVersion = latestAllowedFirmwareVersion;
            Nomenclature = nomenclature;
            FileType = fileType;
        }

        /// <summary>
        /// Varenummer, Checksum, Nomenclature and ProductLabel keep their defaults here, so two
        /// instances built this way with the same file name, revision and type compare equal
        /// whatever their lists hold.
        /// </summary>
        public SettingsFileModel(string fileName, string serialNumber, int revision, string expiryDate,
            string password, string numberOfLines, string systemId, string upgradedSerialNumber, 
            List<Tuple<DestinationAddress, int, int>> listOfParameters, 
            List<Tuple<DestinationAddress, int, int>> listOfCounters,
            List<Tuple<DestinationAddress, int, int>> listOfConstraints = null, 
            SettingsFileType fileType = SettingsFileType.Default)
        {
            Filename = fileName;
            SerialNumber = serialNumber;
            Revision = revision;
            ExpiryDate = expiryDate;
            Password = password;
            NumberOfLines = numberOfLines;
            SystemId = systemId;
            SettingsList = listOfParameters;
            UpgradedSerialNumber = upgradedSerialNumber;
            CounterList = listOfCounters;
            ConstraintsList = listOfConstraints;
            FileType = fileType;
        }

        /// <summary>
        /// Replaces only the content fields; Filename, FileType, Varenummer and Checksum keep their
        /// earlier values.
        /// </summary>
        public void LoadEncryptedFile(string productLabel, string serialNumber, int revision,
            string expiryDate, string password, string numberOfLines, string systemId, string upgradedSerialNumber, 
            List<Tuple<DestinationAddress, int, int>> listOfParameters,
            List<Tuple<DestinationAddress, int, int>> listOfCounters = null, 
            List<Tuple<DestinationAddress, int, int>> listOfConstraints = null)
        {
            ProductLabel = productLabel;
            SerialNumber = serialNumber;
            Revision = revision;
            ExpiryDate = expiryDate;
            Password = password;
            NumberOfLines = numberOfLines;
            SystemId = systemId;
            SettingsList = listOfParameters;
            UpgradedSerialNumber = upgradedSerialNumber;
            CounterList = listOfCounters;
            ConstraintsList = listOfConstraints;
        }

        public string Filename { get; set; }
        public string Varenummer { get; set; }
        public int Revision { get; set; }
        public int  LatestAllowedFirmwareVersion { get; set; }
        /// <summary>
        /// Set only by the constructors; Directory is derived from it, so it also feeds equality
        /// and hashing.
        /// </summary>
        public SettingsFileType FileType { get; private set; }
        public string ProductLabel { get; set; }
        public string SerialNumber { get; set; }
        public string ExpiryDate { get; set; }
        public string Password { get; set; }
        public string NumberOfLines { get; set; }
        public string SystemId { get; set; }
        /// <summary>
        /// Set only by the content constructor and LoadEncryptedFile.
        /// </summary>
        public string UpgradedSerialNumber { get; private set; }
        public List<Tuple<DestinationAddress, int, int>> SettingsList { get; set; }
        public List<Tuple<DestinationAddress, int, int>> CounterList { get; set; }
        public List<Tuple<DestinationAddress, int, int>> ConstraintsList { get; set; }

        public byte[] Checksum { get; set; }

        public string Directory
        {
            get
            {
                // Concatenation never yields null, so Equals and GetHashCode can use this without
                // a null check.
                return "Parameters/" + FileType.GetDirectoryName();
            }
        }

        public string Nomenclature { get; set; }


        public override string ToString()
        {
            var settings = "";
            var counters = "";
            var constraints = "";

            foreach (var item in SettingsList)
            {
                // The leading digit tags the record kind: 1 for parameters, 4 for counters, 7 for
                // constraints. For example, a tuple whose Item1 prints as X, with values 5 and 10,
                // becomes "1 X 5 10" followed by CRLF. SettingsList has no null check, unlike the
                // other two lists.
                settings += string.Format("1 {0} {1} {2}\r\n", item.Item1, item.Item2, item.Item3);
            }

            if (CounterList != null)
            {
                foreach (var item in CounterList)
                {
                    counters += string.Format("4 {0} {1} {2}\r\n", item.Item1, item.Item2, item.Item3);
                }
            }

            if (ConstraintsList != null)
            {
                foreach (var item in ConstraintsList)
                {
                    constraints += string.Format("7 {0} {1} {2}\r\n", item.Item1, item.Item2, item.Item3);
                }
            }


            // Each header value is followed by a space and CRLF, except NumberOfLines, which has
            // no space. A null string contributes nothing but its line ending.
            return this.SerialNumber + " \r\n"
                   + this.ProductLabel + " \r\n" +
                   string.Format("{0} \r\n", (Revision)) +
                   this.ExpiryDate + " \r\n" +
                   this.Password + " \r\n" +
                   this.NumberOfLines + "\r\n" +
                   this.SystemId + " \r\n" +
                   this.UpgradedSerialNumber + " \r\n" +
                   settings + counters + constraints;
        }

        public override bool Equals(object obj)
        {
            // Two null checksums count as equal, one null does not, and non-null arrays are
            // compared element by element. The content fields do not take part in the comparison.
            return obj is SettingsFileModel model &&
                Filename == model.Filename &&
                Varenummer == model.Varenummer &&
                Revision == model.Revision &&
                LatestAllowedFirmwareVersion == model.LatestAllowedFirmwareVersion &&
                (Checksum == model.Checksum || (Checksum != null && model.Checksum != null && Checksum.SequenceEqual(model.Checksum))) &&
                Directory == model.Directory &&
                Nomenclature == model.Nomenclature;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Checksum is left out of the hash; this stays consistent with Equals, because
                // equal objects still produce equal hashes.
                int hash = 17;
                hash = hash * 23 + (Filename?.GetHashCode() ?? 0);
                hash = hash * 23 + (Varenummer?.GetHashCode() ?? 0);
                // The int fields are added directly; unchecked lets the multiply-add wrap on
                // overflow instead of throwing.
                hash = hash * 23 + Revision;
                hash = hash * 23 + LatestAllowedFirmwareVersion;
                hash = hash * 23 + Directory.GetHashCode();
                hash = hash * 23 + (Nomenclature?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }
}
