/*
 * Sets up scale handling for third-generation products. It builds a leader ScaleHandler from the
 * leader communication module's address and, only for LiftFlex, a follower one. The tare count
 * itself is the Weighings counter of the first Motorsafety module.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions.Identification;
using Valtabex.Core.ModuleHandler;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.Communication;
using Valtabex.Core.Model;
using System;
using System.Linq;

namespace Valtabex.Core.Features.Scale
{
    public class ScaleThirdGen : IScale
    {
        public Product Product { get; set; }
        private ScaleHandler _scaleHandlerLeader { get; set; }
        private ScaleHandler _scaleHandlerFollower { get; set; }


        public ScaleThirdGen(Product product)
        {
            Product = product;
            try
            {
                _scaleHandlerLeader = new ScaleHandler(product, product.GetModule<LeaderCommModule>().Address);
                if (product.Type == Message.Enums.ProductType.LiftFlex)
                {
                    _scaleHandlerFollower = new ScaleHandler(product, product.GetModule<FollowerCommModule>().Address);
                }
                else
                {
                    // For every other product type ScaleHandlerFollower stays null, so callers
                    // must check it before use.
                    _scaleHandlerFollower = null;
                }
            }
            catch
            {
                // Failures from module lookup or handler creation surface only as
                // IdentificationTreeException, and the original exception is dropped.
                throw new IdentificationTreeException("Required module for scale not present");
            }
        }

        public ScaleHandler ScaleHandlerLeader { get => _scaleHandlerLeader; }
        public ScaleHandler ScaleHandlerFollower { get => _scaleHandlerFollower;  }

        public uint GetNumberOfTare()
        {
            return Product.GetMotorSafetyModules().First().GetMotorsafetyCounter(MotorsafetyCounter.Weighings);
        }
        public void SetNumberOfTare(uint cnt)
        {
            // Unlike ScaleMpc, which writes through a dictionary keyed by CLMCounter, this sets
            // the single Weighings counter directly.
            Product.GetMotorSafetyModules().First().SetMotorsafetyCounter(MotorsafetyCounter.Weighings, cnt);
        }
    }
}
