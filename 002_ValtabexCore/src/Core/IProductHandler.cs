/*
 * Contract for reaching a product: pinging it, identifying it, updating an IProduct model from it,
 * and adding empty version properties to products or modules. Update and identification progress
 * is exposed through two events.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;

namespace Valtabex.Core
{
    public interface IProductHandler
    {
        event ProductUpdateEventHandler ProductUpdateHandler;
        event ProductIdentificationEventHandler ProductIdentificationHandler;

        bool PingProduct();
        IProduct IdentifyProduct();

        IProduct Update(IProduct product, bool persistentState = true);
        void InsertEmptyVersionProperties(IProduct product);
        void InsertEmptyVersionProperties(IModule module);
        void InsertEmptyFirmwareVersionProperty(IModule module);
        void InsertEmptyBootloaderVersionProperty(IModule module);
    }
}
