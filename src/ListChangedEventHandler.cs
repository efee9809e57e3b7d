/*
 * Signature for ListChanged handlers, such as those record lines attach to their data lists.
 */
using System;

namespace DatasetReadWrite
{
    public delegate void ListChangedEventHandler(Object sender, ListChangeEventArgs e);
}
