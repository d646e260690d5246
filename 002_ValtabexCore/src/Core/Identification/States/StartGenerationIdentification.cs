/*
 * Chooses the hardware generation by probing an MPC leader first, then a simple controller, and
 * falls through to the ThirdGen branch when neither answers. A supported MPC hands over to
 * MpcBaseIdentification. An SC, or an MPC with the wrong protocol, is built into Context.Product
 * here and ends the walk by returning null. Only NoResponseException is treated as absence; other
 * exceptions reach RunIdentification and become UnexpectedError.
 */
namespace Valtabex.Core.Identification.States
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;

	using Valtabex.Core.Identification.States.Mpc;
	using Valtabex.Core.Identification.States.ThirdGen;
	using Valtabex.Core.Modules.MpcPlatform.Mpc;
	using Valtabex.Core.Modules.ScPlatform;
	using Valtabex.Core.Modules.ThirdGen.HandControl;
	using Valtabex.Message.Hoist.ThirdGen;

	using Enums;
	using ModuleErrors.MpcPlatform;
	using Model;

	using Valtabex.Message.Enums;
	using Valtabex.Message.Exceptions;

	internal class StartGenerationIdentification : IdentificationState
	{
		/// <summary>
		/// A new list is built on each access.
		/// </summary>
		public override IReadOnlyList<IdentificationState> PossibleNextStates
			=> new List<IdentificationState>
			{
				new CheckHandControlPresence(),
				new MpcBaseIdentification(),
			};

		protected override Type RunAndGetTypeOfNext()
		{
			try
			{
				// Short timeout with two attempts, since no answer is an expected case.
				var request = new Valtabex.Message.Hoist.Mpc.GetProtocolVersionMessage(DestinationAddress.Mpc_Leader)
					.SetTime(100)
					.SetAttempts(2);

				var response =
					(Valtabex.Message.Hoist.Mpc.GetProtocolVersionResponse)this.Context.Link.Send(request);

				var version = new MpcProtocolVersion(response.Major, response.Minor, response.Revision);

				if (version.Equals(MpcProtocolVersion.SupportedVersion))
				{
					Trace.WriteLine("Mpc leader found - continue identification.");

					return typeof(MpcBaseIdentification);
				}
				else
				{
					Trace.WriteLine
						("Mpc leader found but with unsupported protocol version:"+
						 Environment.NewLine+
						 $"Version seen: {version} / version supported: {MpcProtocolVersion.SupportedVersion}");

					var product = new Product(ProductType.Unknown, LiftGeneration.Mpc);
					product.Link = this.Context.Link;

					var mpcBase = new LeaderMpcBase();
					// IsNewer is called on the device version, so true means the supported version
					// is greater and the device is older. For example, 7.2.0 seen against 8.0.0
					// gives TooOld.
					if (version.IsNewer(MpcProtocolVersion.SupportedVersion))
					{
						mpcBase.AddError(new MpcHoistProtocolTooOld($"Hoist protocol on {mpcBase.Address} is older than this program. "+
							$"Version seen: {version} / version supported: {MpcProtocolVersion.SupportedVersion}"));
					}
					else
					{
						mpcBase.AddError(new MpcHoistProtocolTooNew($"Hoist protocol on {mpcBase.Address} is newer than this program. "+
							$"Version seen: {version} / version supported: {MpcProtocolVersion.SupportedVersion}"));
					}

					// The product keeps the Unknown type, so the result is ProductFound but
					// FoundValidConfiguration is false.
					product.AddModule(mpcBase);

					this.Context.Product = product;

					// If we are unable to find the hand control on a MPC lift we need to assume that we are
					// in bootloader mode. For this reason the mpc has not discovered the hand control.
					try
					{
						var req_hc = new GetVersionMessage(DestinationAddress.Basic_Hand_Control)
							.SetTime(300)
							.SetAttempts(2);

						_ = (GetVersionResponse)this.Context.Link.Send(req_hc);

						product.AddModule(new HandControlV2());
					}
					catch { }

					// Ends identification here and skips the usual MPC states.
					return null;
				}
			}
			catch (NoResponseException)
			{
				Trace.WriteLine("No Mpc leader found.");
			}

			try
			{
				// Reached only when the MPC leader gave no response.
				var request = new Valtabex.Message.Hoist.Sc.GetProtocolVersionMessage(DestinationAddress.SimpleController)
					.SetTime(100)
					.SetAttempts(2);

				var response =
					(Valtabex.Message.Hoist.Sc.GetProtocolVersionResponse)this.Context.Link.Send(request);

				var version = new ScProtocolVersion(response.Major, response.Minor, response.Revision);

				if (version.Equals(ScProtocolVersion.SupportedVersion))
				{
					Trace.WriteLine("Sc found - continue identification.");

					var product = new Product(ProductType.Unknown, LiftGeneration.Sc);
					product.Link = this.Context.Link;

					product.AddModule(new ScGenModule());
					product.AddFeature<Features.Battery.IBattery>(new Features.Battery.BatterySc());
					product.AddFeature<Features.ErrorLog.IErrorLog>(new Features.ErrorLog.ErrorLogSc());
					product.AddFeature<Features.Notification.INotificationStatusMpcSc>(new Features.Notification.NotificationStatusSc());
					product.AddFeature<Features.Settings.ISettingsSc>(new Features.Settings.SettingsSc());
					product.AddFeature<Features.Statistics.IStatistics>(new Features.Statistics.StatisticsSc());

					// A NoResponseException from this settings read would also land in the catch
					// below and send identification to the ThirdGen branch.
					var hoistSettings = product.GetFeature<Features.Settings.ISettingsSc>().GetHoistSettings();
					product.Type = hoistSettings.Type.Value;

					this.Context.Product = product;

					return null;
				}
				else
				{
					Trace.WriteLine
						("Sc found but with unsupported protocol version:"+
						 Environment.NewLine+
						 $"Version seen: {version} / version supported: {ScProtocolVersion.SupportedVersion}");

					// Unsupported SC: only the module is added, with no features, no error and an
					// Unknown type.
					var product = new Product(ProductType.Unknown, LiftGeneration.Sc);
					product.Link = this.Context.Link;
					product.AddModule(new ScGenModule());

					this.Context.Product = product;

					return null;
				}
			}
			catch (NoResponseException)
			{
				Trace.WriteLine("No Sc found.");

				Trace.WriteLine("Expecting ThirdGen hardware.");
				// ThirdGen is the fallback when neither platform answers.
				return typeof(CheckHandControlPresence);
			}
		}
	}
}
