/*
 * Plain data holder with one integer state and five strings, all public auto-properties with no
 * checks, so unset strings stay null and state starts at zero.
 */
namespace Model
{
    public class CDKeayCreatingFeedback
    {
        public int state
        {
            get;
            set;
        }
        public string cdkey
        {
            get;
            set;
        }
        public string kid
        {
            get;
            set;
        }
        public string explain
        {
            get;
            set;
        }
        public string webstate
        {
            get;
            set;
        }
        public string phpstate
        {
            get;
            set;
        }
    }
}
