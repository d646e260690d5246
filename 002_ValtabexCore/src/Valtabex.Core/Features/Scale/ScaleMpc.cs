/*
 * Sets up scale handling for Mpc-based products. The constructor builds a ScaleHandler for the
 * leader advanced Mpc module and, on a LiftFlex, one for the follower. The tare count is kept in
 * the CLM counter of the first Mpc module.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions.Identification;
using Valtabex.Core.ModuleHandler;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Core.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Core.Features.Scale
{
    public class ScaleMpc : IScale
    {
        public Product Product { get; set; }
        private ScaleHandler _scaleHandlerLeader { get; set; }
        private ScaleHandler _scaleHandlerFollower { get; set; }


        public ScaleMpc(Product product)
        {
            Product = product;
            try
            {
                _scaleHandlerLeader = new ScaleHandler(product, product.GetModule<LeaderMpcAdvanced>().Address);
                if (product.Type == Message.Enums.ProductType.LiftFlex)
                {
                    _scaleHandlerFollower = new ScaleHandler(product, product.GetModule<FollowerMpcAdvanced>().Address);
                }
                else
                {
                    // Any other product type leaves the follower null, so callers must check
                    // ScaleHandlerFollower before using it.
                    _scaleHandlerFollower = null;
                }
            }
            catch
            {
                // Any failure while building the handlers, such as a missing leader or follower
                // module, is rethrown as IdentificationTreeException and the original exception is
                // discarded.
                throw new IdentificationTreeException("Required module for scale not present");
            }
        }

        public ScaleHandler ScaleHandlerLeader { get => _scaleHandlerLeader; }
        public ScaleHandler ScaleHandlerFollower { get => _scaleHandlerFollower;  }

        public uint GetNumberOfTare()
        {
            // Reads only the CLMCounter entry; if the returned dictionary lacks that key, the
            // indexer throws KeyNotFoundException.
            return Product.GetMpcModules().First().GetNumberOfTarings()[LiftCounters.CLMCounter];
        }
        public void SetNumberOfTare(uint cnt)
        {
            Product.GetMpcModules().First().SetNumberOfTarings(new Dictionary<LiftCounters, uint> { { LiftCounters.CLMCounter, cnt }});
        }
    }
}
