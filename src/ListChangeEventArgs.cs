using System;

namespace DatasetReadWrite
{
    /// <summary>
    /// Arguments of ListEvent's ListChanged event; the change itself is read from the list.
    /// </summary>
    public class ListChangeEventArgs : EventArgs
    {
    }
}
