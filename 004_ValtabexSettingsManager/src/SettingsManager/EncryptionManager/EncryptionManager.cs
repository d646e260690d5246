/*
 * Encrypts and decrypts settings data with AES, using the key and IV held in fields, either as
 * text or as objects serialized with BinaryFormatter. Writes chain the serializer through a
 * CryptoStream into a file or memory stream. Reads run that chain backwards from a file and turn
 * failures into ParameterFileException. DecryptSettingsFile and DecryptParFileToText build on the
 * generic reader, and EncryptSettingsFile on the in-memory writer, while CalculateChecksum gives
 * MD5 digests. No field changes after construction, so the methods can be called in any order.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using Valtabex.SettingsManager.Core;
using Valtabex.SettingsManager.FileModel;


namespace Valtabex.SettingsManager.EncryptionManager
{
    public class EncryptionManager
    {
        /// <summary>
        /// Encrypts the text as UTF-8, the StreamWriter default, with AES and PKCS7 padding, so the
        /// output is rounded up to the next multiple of 16 bytes: 20 bytes give 32, and exactly 16
        /// also give 32 because a full padding block is added.
        /// </summary>
        private byte[] EncryptStringToBinary(string plainText, byte[] key, byte[] initializationVector)
        {
            byte[] encryptedTextAsBinary;
            using (var aesAlgorithm = new AesManaged())
            {
                aesAlgorithm.Key = key;
                aesAlgorithm.IV = initializationVector;
                aesAlgorithm.Padding = PaddingMode.PKCS7;

                var encryptor = aesAlgorithm.CreateEncryptor(aesAlgorithm.Key, aesAlgorithm.IV);

                using (var encryptedFileStream = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(encryptedFileStream, encryptor, CryptoStreamMode.Write))
                    {
                        using (var encryptedString = new StreamWriter(cryptoStream))
                        {
                            encryptedString.Write(plainText);
                        }
                        // Read only after the writer is disposed, since that closes the
                        // CryptoStream, which writes the final padded block; ToArray still works
                        // on the closed MemoryStream.
                        encryptedTextAsBinary = encryptedFileStream.ToArray();
                    }
                }
            }
            return encryptedTextAsBinary;
        }

        /// <summary>
        /// Used by every method here that takes no key argument.
        /// </summary>
        private readonly byte[] _key = Convert.FromBase64String("AAECAwQFBgcICQoLDA0ODw==");
        /// <summary>
        /// Sixteen ASCII characters give 16 bytes, the AES block size the IV must match.
        /// </summary>
        private readonly byte[] _IV = System.Text.Encoding.ASCII.GetBytes("HR$2pIjHR$2pIj12");


        public byte[] EncryptStringToBinary(string plainText)
        {
            return EncryptStringToBinary(plainText, _key, _IV);
        }

        /// <summary>
        /// Reverses EncryptStringToBinary when given the same key and IV; a mismatch usually fails
        /// padding removal with CryptographicException, which reaches the caller unwrapped.
        /// </summary>
        public string DecryptStringFromBinary(byte[] cipherText, byte[] key, byte[] initializationVector)
        {
            string plainText = null;

            using (var aesAlgorithm = new AesManaged())
            {
                aesAlgorithm.Key = key;
                aesAlgorithm.IV = initializationVector;
                aesAlgorithm.Padding = PaddingMode.PKCS7;

                var decryptor = aesAlgorithm.CreateDecryptor(aesAlgorithm.Key, aesAlgorithm.IV);

                using (var msDecrypt = new MemoryStream(cipherText))
                {
                    using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (var srDecrypt = new StreamReader(csDecrypt))
                        {
                            plainText = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
            return plainText;
        }

        /// <summary>
        /// Reads the whole file as UTF-8 and encrypts the text itself, so the result pairs with
        /// DecryptStringFromBinary and not with the deserializing reader.
        /// </summary>
        private byte[] EncryptTextFileToPar(string filePath, byte[] Key, byte[] IV)
        {
            string lines = File.ReadAllText(filePath, System.Text.Encoding.UTF8);
            return EncryptStringToBinary(lines, Key, IV);
        }

        /// <summary>
        /// Writes the decrypted model's ToString() output to txtFilePath, replacing any existing
        /// file, then optionally opens Explorer with that file selected.
        /// </summary>
        public void DecryptParFileToText(string parFilePath, string txtFilePath, bool openInFileExplorer = true)
        {
            var encryptedFile = ReadFromEncryptedBinaryFile<SettingsFileModel>(parFilePath);

            File.WriteAllText(txtFilePath, encryptedFile.ToString());
            if (openInFileExplorer)
            {
                // The quotes keep a path with spaces as one argument to /select.
                System.Diagnostics.Process.Start("explorer.exe", "/select," + "\"" + txtFilePath + "\"");
            }
        }

        /// <summary>
        /// Decrypts with the shared key and IV and deserializes the bytes, casting the result to T;
        /// a wrong T ends in the general catch.
        /// </summary>
        public T ReadFromEncryptedBinaryFile<T>(string filePath)
        {
            using (AesManaged aesAlgorithm = new AesManaged())
            {
                T objectToRead = default(T);

                aesAlgorithm.Key = _key;
                aesAlgorithm.IV = _IV;
                aesAlgorithm.Padding = PaddingMode.PKCS7;

                var decryptor = aesAlgorithm.CreateDecryptor(aesAlgorithm.Key, aesAlgorithm.IV);

                // Failures here come back as ParameterFileException with the cause as
                // InnerException; the specific catches must stay ahead of catch (Exception), which
                // C# enforces.
                try
                {
                    // FileShare.ReadWrite lets the file be read while another handle has it open
                    // for writing.
                    using (var fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var decryptedFileStream = new CryptoStream(fileStream, decryptor, CryptoStreamMode.Read))
                    using (var reader = new StreamReader(decryptedFileStream))
                    {
                        // The binder resolves the type names stored in the stream; writes use
                        // FormatterAssemblyStyle.Simple, so those names carry no assembly version.
                        objectToRead = (T)new BinaryFormatter { Binder = new CurrentAssemblyDeserializationBinder() }.Deserialize(decryptedFileStream);
                    }

                    return objectToRead;
                }
                catch (System.Text.DecoderFallbackException ex)
                {
                    throw new ParameterFileException("Unable to translate file", ex);
                }
                catch (CryptographicException ex)
                {
                    throw new ParameterFileException("File is invalid", ex);
                }
                catch (FileNotFoundException ex)
                {
                    throw new ParameterFileException("File was not found", ex);
                }
                catch (Exception ex)
                {
                    throw new ParameterFileException("Unknown exception thrown.", ex);
                }
            }

        }

        /// <summary>
        /// Returns the 16-byte MD5 digest of the file, read as a stream.
        /// </summary>
        public byte[] CalculateChecksum(string filePath)
        {
            using (var md5 = MD5.Create())
            {
                using (var stream = File.OpenRead(filePath))
                {
                    return md5.ComputeHash(stream);
                }
            }
        }

        /// <summary>
        /// Same digest over an in-memory array, such as the output of EncryptSettingsFile.
        /// </summary>
        public byte[] CalculateChecksum(byte[] encryptedFile)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(encryptedFile);
            }
        }

        /// <summary>
        /// Same pipeline as WriteToEncryptedBinaryFile, but into memory, returning the encrypted
        /// bytes.
        /// </summary>
        private byte[] GetEncryptedBinaryFile<T>(T objectToWrite)
        {
            byte[] encryptedFile;
            
            using (AesManaged aesAlgorithm = new AesManaged())
            {
                aesAlgorithm.Key = _key;
                aesAlgorithm.IV = _IV;
                aesAlgorithm.Padding = PaddingMode.PKCS7;

                var encryptor = aesAlgorithm.CreateEncryptor(aesAlgorithm.Key, aesAlgorithm.IV);

                

                using (MemoryStream fileStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(fileStream, encryptor, CryptoStreamMode.Write))
                    {

                        var binaryFormatter = new BinaryFormatter();
                        binaryFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                        binaryFormatter.Serialize(cryptoStream, objectToWrite);
                    }

                    // Taken after the CryptoStream is disposed, so the final padded block is
                    // included.
                    encryptedFile = fileStream.ToArray();
                }

            }

            return encryptedFile;

        }

        /// <summary>
        /// Creates missing parent folders first; FileMode.Create replaces an existing file.
        /// </summary>
        public void WriteToEncryptedBinaryFile<T>(string filePath, T objectToWrite)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            using (var aesAlgorithm = new AesManaged())
            {
                aesAlgorithm.Key = _key;
                aesAlgorithm.IV = _IV;
                aesAlgorithm.Padding = PaddingMode.PKCS7;

                var encryptor = aesAlgorithm.CreateEncryptor(aesAlgorithm.Key, aesAlgorithm.IV);

                using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                using (var cryptoStream = new CryptoStream(fileStream, encryptor, CryptoStreamMode.Write))
                {
                    var binaryFormatter = new BinaryFormatter();
                    binaryFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                    binaryFormatter.Serialize(cryptoStream, objectToWrite);
                }
            }

        }

        /// <summary>
        /// Returns null without throwing when the file is missing; other read failures arrive as
        /// ParameterFileException.
        /// </summary>
        public SettingsFileModel DecryptSettingsFile(string filePath)
        {
            if (!File.Exists(filePath))
                return null;

            var settingsFile = ReadFromEncryptedBinaryFile<SettingsFileModel>(filePath);
            // Passes the deserialized object's own property values back into its
            // LoadEncryptedFile.
            settingsFile.LoadEncryptedFile(settingsFile.ProductLabel, settingsFile.SerialNumber, settingsFile.Revision,
                                            settingsFile.ExpiryDate, settingsFile.Password, settingsFile.NumberOfLines, settingsFile.SystemId,
                                            settingsFile.UpgradedSerialNumber, settingsFile.SettingsList, settingsFile.CounterList, settingsFile.ConstraintsList);

            return settingsFile;
        }

        /// <summary>
        /// Writes the encrypted text bytes after creating the target folder, replacing any existing
        /// file.
        /// </summary>
        public void EncryptTextFile(string textFilePath, string parFilePath)
        {
            byte[] encryptedTextFile = EncryptTextFileToPar(textFilePath, _key, _IV);
            Directory.CreateDirectory(Path.GetDirectoryName(parFilePath));
            File.WriteAllBytes(parFilePath, encryptedTextFile);
        }

        /// <summary>
        /// Gives the encrypted bytes without touching disk, with the same key and IV as the file
        /// writer.
        /// </summary>
        public byte[] EncryptSettingsFile(SettingsFileModel settingsFile)
        {
            return GetEncryptedBinaryFile(settingsFile);
        }

    }
}
