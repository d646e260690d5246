/*
 * Builds an IProduct from one or more integer lift-type fields.
 */
using Valtabex.Core.Model;

namespace Valtabex.Core.LiftIdentification
{
    public interface ILiftTypeParser
    {
        IProduct Parse(params int[] liftTypeFields);
    }
}
