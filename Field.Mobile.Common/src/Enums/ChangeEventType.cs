namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Lists change event types
    /// </summary>
    public enum ChangeEventType
    {
        /// <summary>
        /// PCO change event type
        /// </summary>
        PCO,
        /// <summary>
        /// PCO item change event type
        /// </summary>
        PCOItem,
        /// <summary>
        /// PCO cost change event type
        /// </summary>
        PCOCost,
        /// <summary>
        /// PCO Addon change event type
        /// </summary>
        PCOAddOn,
        /// <summary>
        /// PCO Markup change event type
        /// </summary>
        PCOMarkup,
        /// <summary>
        /// PCO Totals change event type
        /// </summary>
        PCOTotals,
        /// <summary>
        /// PCO comment change event type
        /// </summary>
        PCOComment,
        /// <summary>
        /// The shorter names the change management module publishes and compares with.
        /// </summary>
        Item = PCOItem, Cost = PCOCost, AddOn = PCOAddOn, Markup = PCOMarkup, Comment = PCOComment
    }
}
