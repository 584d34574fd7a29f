/*
 * Holds one piece of comment text in a property with no checks, so any string, including null, is
 * stored and returned unchanged.
 */
namespace PatrolMaster3.BusinessObjects
{
    public class PatrolMasterComment
    {
        #region Constructor

        //constructor for external calls
        public PatrolMasterComment()
        {
        }//constructor
        #endregion
        
        #region Properties

        /// <summary>
        /// Stays null until CommentText is first set.
        /// </summary>
        private string commentText;
        public string CommentText
        {
            get { return commentText; }
            set { commentText = value; }
        }

        #endregion
    }//class
}//namespace
