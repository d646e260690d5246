/*
 * Bindable icon made of a resource name plus an enum value for its tooltip; changing either one
 * notifies the view.
 */
using System;
using Workbench.Core;

namespace Workbench.Model
{
    public class IconModel : BindableBase
    {
        private string _iconResource;

        public string IconResource
        {
            get { return _iconResource; }
            set { SetProperty(ref _iconResource, value); }
        }

        private Enum _tooltip;

        public Enum Tooltip
        {
            get { return _tooltip; }
            set { SetProperty(ref _tooltip, value); }
        }
    }
}
