/*
 * Defines the Sc upload progress callback, taking one double argument.
 */
namespace Valtabex.Core.ModuleHandler.Sc.Firmware;

public delegate void UploadProgressEventHandler(double progressPercent);
