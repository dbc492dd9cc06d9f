namespace WebAPI
{
    /// <summary>
    /// Seven systems numbered 1 to 7 with no 0 member, so default(SystemType) names none.
    /// </summary>
    public enum SystemType
    {
        从业 = 1,
        一七版从业 = 2,
        初级 = 3,
        中级 = 4,
        证券 = 5,
        基金 = 6,
        注会 = 7
    }
}
