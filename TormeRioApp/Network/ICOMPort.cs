/*
 * Contract that lists available COM ports as an observable collection and rescans them on
 * RefreshPorts.
 */
#region Namespace

using TormeRio.App.Model;
using System.Collections.ObjectModel;

#endregion Namespace

namespace TormeRio.App.Network
{
    public interface ICOMPort
    {
        ObservableCollection<ComPorts> GetComList();

        void RefreshPorts();
    }
}
