/*
 * Carries no data; only the raising of the event conveys anything.
 */
using System;

namespace Workbench.Events
{
    public class AuthentificationFaillureEventArgs : EventArgs
    {
        public AuthentificationFaillureEventArgs()
        {

        }
    }
}
