/*
 * Carries out visitor add, update, delete and lookup requests against the attendance database,
 * returning a WebSocketError code or a VisitorInfo. Adding checks tokens and PIN for duplicates
 * and lets VisitorValidator clean the visitor in place. It then converts the visitor into a
 * Net2UserInfo with a padded PIN, resolved department and configured access level, stores it with
 * a resized image, and assigns its tokens. Updating validates first, then reconciles tokens by
 * assigning new ones and deleting dropped ones before checking the PIN and writing the user.
 * Except for adding, every operation first confirms through IsUserVisitor that the id belongs to a
 * visitor.
 */
using Net2WebAttendance.DAOs;
using System;
using System.Drawing;
using log4net;
using Net2Base.DAO;
using a;
using B;
using System.Collections.Generic;
using System.Linq;
using AlarmControl;
using App.Resources;

namespace App.Visitors
{
    public class VisitorService
    {
        private static readonly ILog Log = LogManager.GetLogger(StringTable.Resource466());
        /// <summary>
        /// Token type that the duplicate checks and log messages treat as a car registration; any
        /// other type counts as an ordinary token.
        /// </summary>
        private const int CarRegistrationType = 7;

        private readonly AttendanceWebSettings _config;
        private readonly TextResolver _departmentManager;
        private readonly ImageDataConverter _imageConverter;
        private readonly AttendanceService2 _net2DatabaseAccess;
        private readonly VisitorValidator _visitorValidator;

        /// <summary>
        /// Width to which nonzero PINs are left-padded with zeros; a longer PIN is kept whole,
        /// since PadLeft never truncates.
        /// </summary>
        private readonly int _userPinLength;

        /// <summary>
        /// The department resolver and the validator are built from the same database access and
        /// settings as this service.
        /// </summary>
        public VisitorService(AttendanceService2 net2DatabaseAccess, AttendanceWebSettings config, int userPinLength)
        {
            _net2DatabaseAccess = net2DatabaseAccess;
            _config = config;
            _departmentManager = new TextResolver(net2DatabaseAccess, _config);
            _imageConverter = new ImageDataConverter();
            _visitorValidator = new VisitorValidator(net2DatabaseAccess, config);
            _userPinLength = userPinLength;
        }

        /// <summary>
        /// Adds a visitor
        /// </summary>
        /// <param name="visitor">The visitor</param>
        /// <param name="userInfo"></param>
        /// <returns>The web socket error associated with the failure to add, or WebSocketError.Success if there is no error</returns>
        public WebSocketError AddVisitor(Visitor visitor, out Net2UserInfo userInfo)
        {
            // Assigned first so the out parameter is null on every early duplicate return.
            userInfo = null;
            int result = IsVisitorUnique(visitor);

            // Duplicates are checked on the incoming visitor before validation; 0 means unique and
            // falls through the switch, as would any code outside 1 to 3.
            switch (result)
            {
                case 1:
                    return WebSocketError.DuplicateCarRegistration;
                case 2:
                    return WebSocketError.DuplicateToken;
                case 3:
                    return WebSocketError.DuplicatePIN;
            }
            // Validate may throw on a missing surname, bad dates or a wrong field count, and it
            // rewrites the visitor's fields, names and department in place before conversion.
            bool isTruncated = _visitorValidator.Validate(visitor);
            userInfo = CreateVisitor(visitor);
            // Tokens are only assigned once AddUser returned a positive id; if assignment then
            // fails, userInfo still holds the created user while ServerError is returned.
            if (userInfo != null && SetUserTokens(userInfo.UserId, visitor))
            {
                // A stored visitor whose data had to be shortened reports DataTruncated rather
                // than Success.
                return isTruncated ? WebSocketError.DataTruncated : WebSocketError.Success;
            }

            return WebSocketError.ServerError;
        }

        /// <summary>
        /// Deletes a visitor
        /// </summary>
        /// <param name="visitor">The visitor</param>
        /// <returns></returns>
        public WebSocketError DeleteVisitor(DeleteUser visitor)
        {
            // Starts as ServerError so both a non-visitor id and a failed removal report it.
            WebSocketError result = WebSocketError.ServerError;
            // Only users flagged as visitors can be removed here; other ids are logged and left
            // untouched.
            if (_net2DatabaseAccess.IsUserVisitor(visitor.UserId))
            {

                // Success depends only on whether the driver removed the visitor.
                if (_net2DatabaseAccess.RemoveUser(visitor.UserId))
                {
                    Log.Debug(string.Format(StringTable.Resource442(), visitor.UserId));
                    result = WebSocketError.Success;
                }
                else
                {
                    Log.Error(
                        string.Format(StringTable.Resource443(),
                                      visitor.UserId,
                                      _net2DatabaseAccess.GetLastError()));
                }
            }
            else
            {
                Log.Error(string.Format(StringTable.Resource444(), visitor.UserId));
            }

            return result;
        }
      
        /// <summary>
        /// Gets a visitor's information
        /// </summary>
        /// <param name="userId">The user's id</param>
        /// <returns>The user's information</returns>
        public VisitorInfo GetVisitorInfo(int userId)
        {
            // Returns null both for ids that are not visitors and for visitors whose record cannot
            // be read.
            if (_net2DatabaseAccess.IsUserVisitor(userId))
            {
                Net2UserInfoImg userInfo = _net2DatabaseAccess.GetUserInfo(userId);
                if (userInfo == null)
                {
                    Log.WarnFormat(StringTable.Resource445(), userId);
                    return null;
                }

                string expiryDate = null;
                // A missing expiry or the never-expires marker yields a null expiryDate; only a
                // real date is formatted with the shared date format.
                if (userInfo.ExpiryDate != null && !userInfo.ExpiryDate.Equals(Net2UserInfo.NEVER_EXPIRES_DATE))
                {
                    expiryDate = ((DateTime)userInfo.ExpiryDate).ToString(StringTable.Resource446());
                }

                // A null activation date is reported as the smallest start date. A stored PIN such
                // as "0042" parses to 42, losing its leading zeros, which
                // ConvertVisitorToNet2UserInfo pads back on the next write; a non-numeric PIN
                // makes int.Parse throw.
                return new VisitorInfo
                {
                    activateDate = userInfo.ActivationDate == null ? Net2UserInfo.SMALLEST_START_DATE.ToString(StringTable.Resource446()) : ((DateTime)userInfo.ActivationDate).ToString(StringTable.Resource446()),
                    extension = userInfo.Extension,
                    fax = userInfo.Fax,
                    firstName = userInfo.FirstName,
                    id = userInfo.UserId,
                    middleName = userInfo.MiddleName,
                    surName = userInfo.Surname,
                    pin = string.IsNullOrEmpty(userInfo.PinCode) ? 0 : int.Parse(userInfo.PinCode),
                    telephone = userInfo.Telephone,
                    image = userInfo.Image,
                    fields = BuildCustomFields(userInfo),
                    tokens = _net2DatabaseAccess.GetTokens(userInfo.UserId),
                    expiryDate = expiryDate
                };
            }
            Log.WarnFormat(StringTable.Resource447(), userId);
            return null;
        }
        
        /// <summary>
        /// Updates the current visitors
        /// </summary>
        /// <param name="visitor">The visitor that we are copying information from</param>
        /// <returns>The web socket error associated with the failure to update, or WebSocketError.Success if there is no error</returns>
        public WebSocketError UpdateVisitor(Visitor visitor)
        {
            // Validation runs before the uniqueness check here, the reverse of AddVisitor, so a
            // visitor rejected by Validate changes no tokens.
            if (_net2DatabaseAccess.IsUserVisitor(visitor.id))
            {
                bool isTruncated = _visitorValidator.Validate(visitor);
                Net2UserInfoImg net2UserInfo = _net2DatabaseAccess.GetUserInfo(visitor.id);
                if (net2UserInfo != null)
                {
                    // This overload also assigns new tokens and deletes dropped ones, so token
                    // changes are already applied when the PIN is checked, and a DuplicatePIN
                    // answer leaves them in place.
                    int result = IsVisitorUnique(net2UserInfo.UserId, visitor);
                    if (result == 0)
                    {
                        // The PIN is compared with the stored record first, so keeping the
                        // visitor's own PIN is not a duplicate.
                        if (IsPinUnique(net2UserInfo, visitor))
                        {
                            UpdateUser(net2UserInfo, visitor);
                            return isTruncated ? WebSocketError.DataTruncated : WebSocketError.Success;
                        }

                        return WebSocketError.DuplicatePIN;
                    }

                    // Only -1, a failed credential assignment, is left to reach ServerError.
                    switch (result)
                    {
                        case 2:
                            return WebSocketError.DuplicateToken;
                        case 1:
                            return WebSocketError.DuplicateCarRegistration;
                    }

                    return WebSocketError.ServerError;
                }
            }
            // Reached for non-visitor ids and for visitors whose record cannot be read.
            Log.WarnFormat(StringTable.Resource448(), visitor.FirstName, visitor.Surname);
            return WebSocketError.ServerError;
        }

        /// <summary>
        /// Creates a visitor
        /// </summary>
        /// <param name="visitor">The visitor to create</param>
        /// <returns></returns>
        private Net2UserInfo CreateVisitor(Visitor visitor)
        {
            Net2UserInfo visitorInfo = ConvertVisitorToNet2UserInfo(visitor);
            // The configured visitor access level is resolved by name; 0 is used when that lookup
            // fails.
            visitorInfo.AccessLevelId = GetAccessGroupId();

            System.Drawing.Image image = _imageConverter.DecodeImage(visitor.Image);
            image = ResizeDefaultImage(image);
            // AddUser's result replaces the id copied from the request; only a positive id counts
            // as created.
            visitorInfo.UserId = _net2DatabaseAccess.AddUser(visitorInfo, image);

            if (visitorInfo.UserId > 0)
            {
                Log.Debug(string.Format(StringTable.Resource449(), visitorInfo.GetFullName(true), visitorInfo.UserId));
                return visitorInfo;
            }
            Log.ErrorFormat(StringTable.Resource450());

            return null;
        }

        /// <summary>
        /// Updates the user visitor
        /// </summary>
        /// <param name="currentUserInfo">The current visitor's information</param>
        /// <param name="visitor">The visitor that we are copying information from</param>
        private void UpdateUser(Net2UserInfoImg currentUserInfo, Visitor visitor)
        {
            Net2UserInfo visitorInfo = ConvertVisitorToNet2UserInfo(visitor);
            // Keeps the stored access level, so an update never moves the visitor to another
            // group.
            visitorInfo.AccessLevelId = currentUserInfo.AccessLevelId;
            if (visitor.pin != 0)
            {
                visitorInfo.PinCode = visitor.pin.ToString().PadLeft(_userPinLength, '0');
            }
            System.Drawing.Image image = _imageConverter.DecodeImage(visitor.Image);
            image = ResizeDefaultImage(image);

            bool hasImage = currentUserInfo.Image != null;
            // The last argument is true only when the stored user has an image and the request
            // decoded to none.
            _net2DatabaseAccess.UpdateUser(visitorInfo, image, hasImage && image == null);
        }

        /// <summary>
        /// Resizes a image being sent to the DB
        /// </summary>
        /// <param name="initialImage">The initial image</param>
        /// <returns>A resized image</returns>
        private System.Drawing.Image ResizeDefaultImage(System.Drawing.Image initialImage)
        {
            // Null is returned as is; only a real image goes through ImageProcessor.
            if (initialImage != null)
            {
                ImageProcessor.A(initialImage);
                return ImageProcessor.a(initialImage);
            }
            return initialImage;
        }
        
        /// <summary>
        /// Converts a visitor to a Net2 UserInfo object
        /// </summary>
        /// <param name="visitor">The visitor</param>
        /// <returns>The Net2 UserInfo object</returns>
        private Net2UserInfo ConvertVisitorToNet2UserInfo(Visitor visitor)
        {
            // A PIN of 0 means none and becomes null; otherwise it is zero-padded, e.g. 42 with a
            // length of 6 becomes "000042".
            string pin = visitor.pin == 0 ? null : visitor.pin.ToString().PadLeft(_userPinLength, '0');
            // Every visitor is written as active and as an anti-passback user; the department id
            // is looked up from the name that Validate already resolved on both calling paths.
            Net2UserInfo visitorUserInfo = new Net2UserInfo
            {
                UserId = visitor.id,
                FirstName = visitor.FirstName,
                MiddleName = visitor.MiddleName,
                Surname = visitor.Surname,
                Fax = visitor.Fax,
                Telephone = visitor.Telephone,
                Extension = visitor.Ext,
                ActivationDate = visitor.ActivateDate,
                ExpiryDate = visitor.ExpiryDate,
                PinCode = pin,
                Active = true,
                AntiPassbackUser = true,
                DepartmentId = _departmentManager.LookupIndex(visitor.Department),
                DepartmentName = visitor.Department
            };
            // Validate has already made Fields a 14-entry array with no nulls on both paths that
            // reach this call.
            visitorUserInfo.SetCustomFieldValues(visitor.Fields);

            // Setting default visitor
            visitorUserInfo.SetValueByFieldName(_config.GetVisitorTagValue(), _config.GetVisitorTagField(), 50);

            return visitorUserInfo;
        }

        /// <summary>
        /// Checks to see if there is another visitor in Net2 with the same token or car registration
        /// </summary>
        /// <param name="visitor">The visitor</param>
        /// <returns>
        /// 0 if there is no duplicate tokens, 1 if there is a duplicate car registration, 2 if there is a duplicate token
        /// and 3 if there is a duplicate pin
        /// </returns>
        private int IsVisitorUnique(Visitor visitor)
        {
            // The first token already on record decides the result, and tokens are checked before
            // the PIN, so a visitor duplicating both gets a token code; blank token values are
            // checked here too, although SetUserTokens skips them.
            if (visitor.Tokens != null)
            {
                foreach (Token_t token in visitor.Tokens)
                {
                    if (_net2DatabaseAccess.HasValueFor(token.value, token.type))
                    {
                        Log.InfoFormat(StringTable.Resource451(), visitor.FirstName, visitor.Surname, token.value, (token.type == CarRegistrationType)
                            ? StringTable.Resource453()
                            : StringTable.Resource452());
                        // CarRegistrationType maps to 1, every other type to 2.
                        if (token.type != CarRegistrationType)
                        {
                            return 2;
                        }
                        return 1;
                    }
                }
            }

            // A PIN of 0 skips the check; otherwise any existing record for that PIN makes it a
            // duplicate.
            if (visitor.pin != 0 && !_net2DatabaseAccess.HasNoRecords(visitor.pin))
            {
                return 3;
            }

            return 0;
        }

        /// <summary>
        /// True when the list holds a token of the same type with an equal value; a null list
        /// matches nothing.
        /// </summary>
        private bool CompareTokenValues(ICollection<Token_t> visitorList, Token_t token)
        {

            if (visitorList != null)
            {
                foreach (Token_t t in visitorList)
                {
                    if (t.type == token.type && t.value.Equals(token.value))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A requested PIN of 0 always passes. Example: stored "0042" and requested 42 compare
        /// equal after parsing, so the visitor keeps its PIN; any other nonzero PIN must have no
        /// records.
        /// </summary>
        private bool IsPinUnique(Net2UserInfoImg userInfo, Visitor visitor)
        {
            if (visitor.pin == 0)
            {
                return true;
            }

            if (!string.IsNullOrEmpty(userInfo.PinCode))
            {
                int currPin = int.Parse(userInfo.PinCode);
                if (visitor.pin == currPin)
                {
                    Log.DebugFormat(StringTable.Resource454(), visitor.pin);
                    return true;
                }
            }

            return _net2DatabaseAccess.HasNoRecords(visitor.pin);
        }

        /// <summary>
        /// Checks to see if there is another visitor in Net2 with the same token or car registration
        /// </summary>
        /// <param name="id">The visitor's id</param>
        /// <param name="visitor">The visitor whose Tokens we will double check</param>
        /// <returns>
        /// 0 if there is no duplicate tokens, 1 if there is a duplicate car registration, 2 if there is a duplicate token
        /// and -1 if a token could not be added
        /// </returns>
        private int IsVisitorUnique(int id, Visitor visitor)
        {
            // Reconciles rather than only checks: incoming tokens the user lacks are assigned, and
            // current tokens missing from the request are deleted afterwards.
            List<Token_t> currTokens = _net2DatabaseAccess.GetTokens(id);
            if (visitor.Tokens != null)
            {
                foreach (Token_t token in visitor.Tokens)
                {
                    // Tokens the user already holds with the same type and value are skipped, so
                    // resending a token is never reported as a duplicate of itself.
                    if (CompareTokenValues(currTokens, token))
                    {
                        Log.DebugFormat(StringTable.Resource455(), token.value, token.type);
                        continue;
                    }
                    // Returning here stops the loop; credentials assigned for earlier tokens in
                    // this call stay assigned, and the deletion pass is skipped.
                    if (_net2DatabaseAccess.HasValueFor(token.value, token.type))
                    {
                        Log.InfoFormat(StringTable.Resource455(), token.value, token.type);
                        if (token.type != CarRegistrationType)
                        {
                            return 2;
                        }
                        return 1;
                    }
                    if (_net2DatabaseAccess.AssignCredential(id, token.value, token.type))
                    {
                        Log.DebugFormat(StringTable.Resource456(), token.value, token.type, visitor.FirstName, visitor.Surname);
                    }
                    else
                    {
                        Log.WarnFormat(StringTable.Resource457(), token.value, token.type);
                        return -1;
                    }
                }
            }

            // Example: current {A, B}, requested {A, C}: A is skipped, C is assigned, then B is
            // deleted. A null request list matches nothing, so every current token is deleted, and
            // deletion is keyed by value alone.
            foreach (Token_t token in currTokens)
            {
                if (!CompareTokenValues(visitor.Tokens, token))
                {
                    _net2DatabaseAccess.DeleteByKey(token.value);
                    Log.DebugFormat(StringTable.Resource458(), token.value, token.type == CarRegistrationType ? StringTable.Resource460() : StringTable.Resource459());
                }
            }

            return 0;
        }

        /// <summary>
        /// Sets a users token
        /// </summary>
        /// <param name="userId">The user id</param>
        /// <param name="visitor">The visitor</param>
        /// <returns>True if the token has been added and false if it was not</returns>
        private bool SetUserTokens(int userId, Visitor visitor)
        {
            // A null token list succeeds with nothing assigned; blank values are skipped.
            if (visitor.Tokens != null)
            {
                foreach (Token_t token in visitor.Tokens)
                {
                    if (string.IsNullOrWhiteSpace(token.value))
                    {
                        continue;
                    }

                    // The first failed assignment returns false at once; tokens assigned before it
                    // remain.
                    if (_net2DatabaseAccess.AssignCredential(userId, token.value, token.type))
                    {
                        Log.DebugFormat(StringTable.Resource461(), token.type == CarRegistrationType ? StringTable.Resource462() : StringTable.Resource452(), userId);
                    }
                    else
                    {
                        Log.Error(string.Format(StringTable.Resource463(), token.value, userId) + _net2DatabaseAccess.GetLastError());
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// This determines what group a visitor belongs to
        /// </summary>
        /// <returns>The visitor group</returns>
        private int GetAccessGroupId()
        {
            try
            {
                // Only DataAccessException is caught and turned into 0; other exceptions reach the
                // caller.
                return _net2DatabaseAccess.LookupIdByName(_config.GetVisitorAccessLevelName());
            }
            catch (DataAccessException)
            {
                Log.Warn(StringTable.Resource464() + _config.GetVisitorAccessLevelName() + StringTable.Resource465());
                return 0;
            }
        }
        
        /// <summary>
        /// Gets all the fields associated with a user as a List object
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns>The User-Defined Fields as a List</returns>
        public static List<string> BuildCustomFields(Net2UserInfo userInfo)
        {
            // The order is fixed at 14 entries, matching the 14-element array VisitorValidator
            // checks; index 12 is the memo field, which SetFields exempts from the length limit.
            return new List<string>()
            {
                GetField(userInfo.Field1_100),
                GetField(userInfo.Field2_100),
                GetField(userInfo.Field3_50),
                GetField(userInfo.Field4_50),
                GetField(userInfo.Field5_50),
                GetField(userInfo.Field6_50),
                GetField(userInfo.Field7_50),
                GetField(userInfo.Field8_50),
                GetField(userInfo.Field9_50),
                GetField(userInfo.Field10_50),
                GetField(userInfo.Field11_50),
                GetField(userInfo.Field12_50),
                GetField(userInfo.Field13_Memo),
                GetField(userInfo.Field14_50)
            };
        }

        /// <summary>
        /// Null, empty and whitespace-only values all become null; anything else is returned
        /// untrimmed.
        /// </summary>
        private static string GetField(string field)
        {
            if (!string.IsNullOrWhiteSpace(field))
            {
                return field;
            }
            return null;
        }
    }
}
