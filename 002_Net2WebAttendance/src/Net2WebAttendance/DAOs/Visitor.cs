/*
 * Holds a visitor's identity, contact details, custom fields, PIN, tokens, validity dates and
 * presence, and renders them as one log-style line.
 */
namespace Net2WebAttendance.DAOs
{
    public class Visitor
    {
        /// <summary>
        /// This is the token type that ToString labels with "LP: "; every other type is labelled
        /// "Card: ".
        /// </summary>
        private const int LicensePlateTokenType = 7;

        //
        // Properties
        //

        public int id { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }
        
        public string Surname { get; set; }
        
        public string Telephone { get; set; }

       public string Ext { get; set; }

        public string Fax { get; set; }

        public string[] Fields { get; set; }

        public int pin { get; set; }

        public Token_t[] Tokens { get; set; }

        public System.DateTime ActivateDate { get; set; }

        public System.DateTime ExpiryDate { get; set; }

        public bool Present { get; set; }

        public string Area { get; set; }

        public string Image { get; set; }

        public string Department { get; set; }

        public override string ToString()
        {
            string sTokenList = "<none>";
            if (this.Tokens != null)
            {
                sTokenList = "[";
                bool bNotFirst = false;
                foreach (Token_t oToken in this.Tokens)
                {
                    if (bNotFirst)
                    {
                        sTokenList += " - ";
                    }
                    else
                    {
                        bNotFirst = true;
                    }

                    sTokenList += oToken.type == LicensePlateTokenType ? "LP: " : "Card: ";
                    sTokenList += oToken.value;
                }
                sTokenList += "]";
            }

            // A PIN of 0 prints as No PIN. The middle name, contact fields and dates are not part
            // of this line.
            string sVisitorInfo = string.Format("Name: '{0} {1}', present: {2}, area: {3}, dep: '{4}', pin: {5}, tokens: '{6}'.",
                                                this.FirstName, this.Surname, this.Present, this.Area, this.Department, this.pin == 0 ? "No PIN" : this.pin.ToString(), sTokenList);
            return sVisitorInfo;
        }
    }
}
