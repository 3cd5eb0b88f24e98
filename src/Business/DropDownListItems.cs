/*
 * Text and integer value pair for one drop-down list option.
 */
namespace CloudForensics.Business
{
    public class DropDownListItems
    {
        public string Text { get; set; }
        public int Value { get; set; }
    }
}
