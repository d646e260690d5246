/*
 * Final ThirdGen step. It marks modules that should only be reached through a transparent link,
 * attaches the context Link to the product, and goes on to CheckSystemIdValues only for a Full
 * identification with an expected SystemId. Modules are marked when the main motorsafety lacks
 * firmware, or when their SystemIdMask shares no bit with the main motorsafety's SystemId. Hand
 * controls are never marked, and the motorsafety types are left out of the SystemId check.
 */
namespace Valtabex.Core.Identification.States.ThirdGen
{
	using System;
	using System.Collections.Generic;

	using Enums;
	using ModuleErrors;
	using ModuleFlags.ThirdGen;
	using ModuleHandler.ThirdGen.Bootloader;
	using Modules.ThirdGen;
	using Modules.ThirdGen.HandControl;
	using Model;

	internal class AssociateThirdGenLink : IdentificationState
	{
		public override IReadOnlyList<IdentificationState> PossibleNextStates
			=> new List<IdentificationState>
			{
				new CheckSystemIdValues(),
			};

		protected override Type RunAndGetTypeOfNext()
		{
			// Runs before the SystemId check; both may add the same kind of flag to a module.
			this.CheckForMainMotorsafetyFirmwareError(this.Context.Product);

			if (this.Context.MainMotorsafetySystemId.HasValue)
			{
				this.CheckForModulesMissingInSystemId(
					this.Context.Product,
					this.Context.MainMotorsafetySystemId.Value);
			}

			this.Context.Product.Link = this.Context.Link;

			if (this.Context.IdentificationType == IdentificationType.Full)
			{
				if (this.Context.ExpectedSystemId.HasValue)
				{
					return typeof(CheckSystemIdValues);
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// A module is flagged when its mask and the SystemId have no common bit. For example, a
		/// mask with only bit 2 set against a SystemId with bits 0 and 1 gives 0, so the module is
		/// flagged. Modules already carrying ModuleMissingError are skipped.
		/// </summary>
		private void CheckForModulesMissingInSystemId(
			Product product, SystemId systemId)
		{
			var modules = product.GetAllModules<ThirdGenModule>();

			foreach (var module in modules)
			{
				if
					(!(module is HandControl) &&
					 !(module is LeaderMotorsafety1) &&
					 !(module is FloorLifterMotorsafety) &&
					 !module.HasError<ModuleMissingError>() &&
					 (module.SystemIdMask & systemId) == 0)
				{
					module.AddFlag(
						new TransparentLinkOnlyFlag());
				}
			}
		}

		/// <summary>
		/// LeaderMotorsafety1 is preferred when both motorsafety types are present. Nothing changes
		/// unless the chosen one has ThirdGenMissingFirmwareError.
		/// </summary>
		private void CheckForMainMotorsafetyFirmwareError(Product product)
		{
			ThirdGenModule mainMotorsafety = null;

			if (product.HasModule<LeaderMotorsafety1>())
			{
				mainMotorsafety = product.GetModule<LeaderMotorsafety1>();
			}
			else if (product.HasModule<FloorLifterMotorsafety>())
			{
				mainMotorsafety = product.GetModule<FloorLifterMotorsafety>();
			}

			if (mainMotorsafety == null)
				return;

			if (!mainMotorsafety.HasError<ModuleErrors.ThirdGen.ThirdGenMissingFirmwareError>())
				return;

			var modules = product.GetAllModules<ThirdGenModule>();

			foreach (var module in modules)
			{
				if (!(module is HandControl) &&
					module != mainMotorsafety)
				{
					module.AddFlag(new TransparentLinkOnlyFlag());
				}
			}
		}
	}
}
