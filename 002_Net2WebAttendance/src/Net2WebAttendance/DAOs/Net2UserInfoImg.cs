/*
 * Extends Net2UserInfo with an image string and passes the user id straight to the base
 * constructor.
 */
namespace Net2WebAttendance.DAOs
{
    using Net2Base.DAO;
    using System.Drawing;


    public class Net2UserInfoImg : Net2UserInfo
    {
        public string Image { get; set; }

        public Net2UserInfoImg(int userId)
        : base(userId)
        {
        }
    }
}
