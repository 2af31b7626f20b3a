using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using Inventor;
using System.Reflection;

namespace EasyUCS
{
	static public class globals
	{
		public static Inventor.Application g_inventorApplication;

        /// <summary>
        /// Returns the AddInServer GUID in braces, which is the client ID format Inventor expects.
        /// </summary>
        public static string AddInClientID()
        {
            string addInCLSID = "";
            try
            {
                // Get the GuidAttribute value for class.  This example uses
                // the Reflection API to get the GuidAttribute value.
                Type t = typeof(AddInServer);

                // Get the GuidAttribute value for the class.
                object[] customAttributes = t.GetCustomAttributes(typeof(GuidAttribute), false);
                // Throws if the attribute is missing. The catch then returns an empty string.
                GuidAttribute idAttribute = (GuidAttribute)customAttributes[0];
                addInCLSID = "{" + idAttribute.Value.ToString() + "}";
            }
            catch { }

            return addInCLSID;
        }
	}
}
