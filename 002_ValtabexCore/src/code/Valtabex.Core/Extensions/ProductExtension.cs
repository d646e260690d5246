/*
 * Attaches a module to a device of the product according to the module's type. Leader modules go
 * to the master hoist, follower modules to the slave hoist, floor lifter modules to the floor
 * lifter, and hand controls to the master hoist or else the floor lifter. When the target device
 * is missing, and for any type not listed, the module goes to an Unknown device that is created on
 * first need. Every path ends in an AddModule call.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;

namespace Valtabex.Core.Extensions
{
	public static class ProductExtensions
	{
		public static void PlaceModule(this IProduct product, IModule module)
		{
			// Each case only picks the target device; the decision whether that device exists is
			// left to the helpers below.
			switch (module.Type)
			{
				case ModuleType.FollowerMotorsafety2:
					{
						PlaceModuleInSlaveHoist(product, module);
					}
					break;
				case ModuleType.HandControlV1:
					{
						PlaceModuleInMasterHoistOrFloorLifter(product, module);
					}
					break;
				case ModuleType.HandControlV2:
					{
						PlaceModuleInMasterHoistOrFloorLifter(product, module);
					}
					break;
				case ModuleType.FloorLifterAuxModule:
					{
						PlaceModuleInFloorLifter(product, module);
					}
					break;
				case ModuleType.LeaderMotorsafety1:
					{
						PlaceModuleInMasterHoist(product, module);
					}
					break;
				case ModuleType.LeaderMotorsafety2:
					{
						PlaceModuleInMasterHoist(product, module);
					}
					break;
				case ModuleType.LeaderAuxModule:
					{
						PlaceModuleInMasterHoist(product, module);
					}
					break;
				case ModuleType.LeaderCommModule:
					PlaceModuleInMasterHoist(product, module);
					break;
				case ModuleType.FollowerMotorsafety1:
					{
						PlaceModuleInSlaveHoist(product, module);
					}
					break;
				case ModuleType.FollowerCommModule:
					{
						PlaceModuleInSlaveHoist(product, module);
					}
					break;
				case ModuleType.FloorLifterMotorsafety:
					{
						PlaceModuleInFloorLifter(product, module);
					}
					break;
				// Every ModuleType not named above lands in the Unknown device.
				default:
					{
						PlaceModuleInUnknownDevice(product, module);
					}
					break;
			}
		}

		private static void PlaceModuleInSlaveHoist(this IProduct product, IModule module)
		{
			// HasDevice is checked first, so GetDevice is only called for a device the product
			// has.
			if (product.HasDevice(DeviceType.SlaveHoist))
			{
				product.GetDevice(DeviceType.SlaveHoist).AddModule(module);
			}
			else
			{
				PlaceModuleInUnknownDevice(product, module);
			}
		}

		private static void PlaceModuleInMasterHoist(this IProduct product, IModule module)
		{
			if (product.HasDevice(DeviceType.MasterHoist))
			{
				product.GetDevice(DeviceType.MasterHoist).AddModule(module);
			}
			else
			{
				PlaceModuleInUnknownDevice(product, module);
			}
		}

		private static void PlaceModuleInFloorLifter(this IProduct product, IModule module)
		{
			if (product.HasDevice(DeviceType.FloorLifter))
			{
				product.GetDevice(DeviceType.FloorLifter).AddModule(module);
			}
			else
			{
				PlaceModuleInUnknownDevice(product, module);
			}
		}

		/// <summary>
		/// Example: a product with only a FloorLifter device receives a HandControlV2 there, and a
		/// product with both devices puts it on the master hoist.
		/// </summary>
		private static void PlaceModuleInMasterHoistOrFloorLifter(this IProduct product, IModule module)
		{
			if (product.HasDevice(DeviceType.MasterHoist))
			{
				product.GetDevice(DeviceType.MasterHoist).AddModule(module);
			}
			else
			{
				if (product.HasDevice(DeviceType.FloorLifter))
				{
					product.GetDevice(DeviceType.FloorLifter).AddModule(module);
				}
				else
				{
					PlaceModuleInUnknownDevice(product, module);
				}
			}
		}

		private static void PlaceModuleInUnknownDevice(this IProduct product, IModule module)
		{
			// Creates the Unknown device once, and later calls reuse it, so all unplaced modules
			// collect in one device.
			if (!product.HasDevice(DeviceType.Unknown))
			{
				product.AddDevice(new Device(DeviceType.Unknown));
			}
			// Looked up again after the possible AddDevice, so the device just added is the one
			// that receives the module.
			product.GetDevice(DeviceType.Unknown).AddModule(module);
		}
	}
}
