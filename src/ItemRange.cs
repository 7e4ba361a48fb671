namespace SolveTra
{
    ///<summary>Describes a range of item indices</summary>
    public struct ItemRange
    {
        ///<summary>start index (included)</summary>
        public int StartIndex
        {
            get;
        }

        ///<summary>end index (included)</summary>
        public int EndIndex
        {
            get;
        }

        ///<summary>Represents a range of item indices</summary>
        ///<param name="startIndex">start index (included)</param>
        ///<param name="endIndex">end index (included)</param>
        public ItemRange(int startIndex, int endIndex)
            : this()
        {
            // Start is not checked against end; a reversed range such as (5, 2) contains nothing.
            StartIndex = startIndex;
            EndIndex = endIndex;
        }

        ///<summary>determines if the specified item index lies within this range</summary>
        public bool Contains(int itemIndex)
        {
            // Both ends are included: (2, 5) contains 2 and 5 but not 6. default(ItemRange) is (0,
            // 0) and contains index 0.
            return itemIndex >= StartIndex && !(itemIndex > EndIndex);
        }
    }
}
