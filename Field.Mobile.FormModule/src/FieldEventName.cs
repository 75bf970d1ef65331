namespace Field.Mobile.FormModule
{
    /// <summary>
    /// Names of usage events, read with nameof: the nested type is the event's subject and its
    /// members are the actions.
    /// </summary>
    public static class FieldEventName
    {
        public enum ItemList
        {
            DeletingForm,
            DeletedForm
        }
    }
}
