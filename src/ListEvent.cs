using System.Collections.ObjectModel;

namespace DatasetReadWrite
{
    /// <summary>
    /// List that raises ListChanged on every change, so RecordLine can keep its checksum current.
    /// </summary>
    public class ListEvent<T> : Collection<T>
    {
        public event ListChangedEventHandler ListChanged;

        /// <summary>
        /// Collection&lt;T&gt; routes Add, Insert, the indexer, Remove and Clear through these
        /// overrides, so every change notifies.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            // Base first, so the handler sees the updated list.
            base.InsertItem(index, item);
            OnListChanged();
        }
        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            OnListChanged();
        }
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnListChanged();
        }
        protected override void ClearItems()
        {
            base.ClearItems();
            OnListChanged();
        }
        private void OnListChanged()
        {
            // Without subscribers nothing is raised.
            if (ListChanged != null)
                ListChanged(this, new ListChangeEventArgs());
        }
    }
}
