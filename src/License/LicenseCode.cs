/*
 * Declares a three-member enumeration of license result codes.
 */
using Microsoft.Win32;
using System.Management;
using System.Security.Cryptography;

namespace QUADANIX.iLEANTools.License
{
	/// <summary>
	/// OK has value zero, so default(LicenseCode) and uninitialized fields yield OK.
	/// </summary>
	public enum LicenseCode { OK, NOTFOUND, FAIL };
}
