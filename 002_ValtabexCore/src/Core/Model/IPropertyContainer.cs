/*
 * Shared base for products, devices and modules: a list of properties that are added, fetched,
 * checked or removed by PropertyType.
 */
using System.Collections.Generic;
using Valtabex.Core.Enums;
using Valtabex.Core.Model.Properties;

namespace Valtabex.Core.Model
{
    public interface IPropertyContainer
    {
        List<IProperty> Properties { get; }

        void AddProperty(IProperty property);
        IProperty GetProperty(PropertyType type);
        bool HasProperty(PropertyType type);
        bool RemoveProperty(PropertyType property);
    }
}
