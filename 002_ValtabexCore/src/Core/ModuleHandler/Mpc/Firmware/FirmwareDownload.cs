/*
 * Defines a callback type that receives upload progress as a double.
 */
namespace Valtabex.Core.ModuleHandler.Mpc.Firmware;

public delegate void UploadProgressEventHandler(double progressPercent);
