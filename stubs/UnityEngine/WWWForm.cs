// Stands in for the Unity engine: WWWForm, a url-encoded form body and its headers.
using System.Collections;
using System.Net;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly StringBuilder mBody = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (mBody.Length > 0)
            {
                mBody.Append('&');
            }
            mBody.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value));
        }

        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(mBody.ToString()); }
        }

        public Hashtable headers
        {
            get
            {
                Hashtable result = new Hashtable();
                // The form is always url-encoded. Unity's form switches to multipart once binary
                // fields are added.
                result["Content-Type"] = "application/x-www-form-urlencoded";
                return result;
            }
        }
    }
}
