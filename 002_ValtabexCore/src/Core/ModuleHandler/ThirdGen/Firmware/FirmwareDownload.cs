/*
 * Defines the ThirdGen upload progress callback, taking one double value.
 */
namespace Valtabex.Core.ModuleHandler.ThirdGen.Firmware;

public delegate void UploadProgressEventHandler(double progressPercent);
