/*
 * Keeps sixteen integer arrays, one per car number, writes them to an encrypted file and offers
 * methods to read or raise single entries in them. Load runs each time the component is enabled
 * and Save each time it is disabled, so the in-memory arrays and the file are exchanged whole at
 * those points. Saving turns the arrays into XML, encrypts that text with AES through
 * RijndaelManaged and stores it as Base64, and loading undoes those steps in reverse order. The
 * getters map a car number from 0 to 15 onto one array and read a fixed slot from 0 to 7,
 * returning 0 for any other number. The Upgrade methods add one to a slot the caller picks and cap
 * it at 5, and other code reaches the component through the static instance property.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public class CarsProp : MonoBehaviour
{
	/// <summary>
	/// Car number 0 selects this array and each following field takes the next number, up to 15 for
	/// m_Chaos. The getters read slots 0 through 7, so every array must hold at least eight entries
	/// or those reads throw IndexOutOfRangeException.
	/// </summary>
	public int[] m_Unforgiven;
	public int[] m_Rage;
	public int[] m_Razor;
	public int[] m_Tiger;
	public int[] m_Savage;
	public int[] m_Fury;
	public int[] m_Elite;
	public int[] m_MonsterW;
	public int[] m_ZB;
	public int[] m_AP;
	public int[] m_PinkyV;
	public int[] m_Punisher;
	public int[] m_Gladiator;
	public int[] m_Beast;
	public int[] m_Predator;
	public int[] m_Chaos;

	/// <summary>
	/// Cached reference returned by instance. Every Awake overwrites it, so if a scene holds
	/// several of these components, the one that wakes last is the one returned.
	/// </summary>
	private static CarsProp m_Cp;
	public static CarsProp instance
	{
		get{ 
			// Unity's overloaded bool test is false both for null and for a destroyed component,
			// so a destroyed cached object triggers a fresh scene search. If that search finds
			// nothing, the property returns null.
			if (!m_Cp) {
				m_Cp = FindObjectOfType (typeof(CarsProp)) as CarsProp;
			}
			return m_Cp;
		} 
	}
	/// <summary>
	/// Both EncryptData and DecryptData read this as UTF-8 bytes, so changing it makes any existing
	/// CP.dat fail to decrypt in Load. Its byte count must be a size AES accepts (16, 24 or 32), or
	/// assigning Key throws.
	/// </summary>
	private static readonly string PrivateKey = "YOUR_32_CHARACTER_AES_KEY_HERE!!";
	void Awake(){
		// Setting the cache here lets callers that run after this component wakes use instance
		// without a scene search.
		m_Cp = this;
	}
	// Use this for initialization
	void OnEnable () {
		// Runs on every enable, not only the first. Because OnDisable saves just before, a disable
		// and enable cycle passes the arrays through the file and back.
		Load ();
	}
	void OnDisable(){
		// Unity also calls OnDisable when the object is destroyed or the application quits.
		// Changes made since the last enable therefore reach disk here unless Save is called
		// directly.
		Save ();
	}
	/// <summary>
	/// Copies the sixteen array references into a new CP object and serializes it to XML in memory.
	/// It then encrypts the whole text and writes it as one Base64 line to CP.dat under
	/// Application.persistentDataPath.
	/// </summary>
	public void Save ()
	{
		XmlSerializer serializer = new XmlSerializer (typeof(CP));
		CP p = new CP (); 
		p.Unforgiven = m_Unforgiven;
		p.Rage = m_Rage;
		p.Razor = m_Razor;
		p.Tiger = m_Tiger;
		p.Savage = m_Savage;
		p.Fury = m_Fury;
		p.Elite = m_Elite;
		p.MonsterW = m_MonsterW;
		p.ZB = m_ZB;
		p.AP = m_AP;
		p.PinkyV = m_PinkyV;
		p.Punisher = m_Punisher;
		p.Gladiator = m_Gladiator;
		p.Beast = m_Beast;
		p.Predator = m_Predator;
		p.Chaos = m_Chaos;
		using (MemoryStream stream = new MemoryStream()) {
			serializer.Serialize (stream, p);
			stream.Flush ();
			// Serialize leaves the position at the end of the stream, so without this rewind the
			// reader would return an empty string.
			stream.Position = 0;
			string s = new StreamReader (stream).ReadToEnd ();
			// FileMode.Create truncates an existing file, so each save replaces the previous one
			// completely instead of appending to it.
			FileStream fileStream = new FileStream (Application.persistentDataPath + "/CP.dat", FileMode.Create);
			using (StreamWriter writer = new StreamWriter (fileStream)) {
				// WriteLine puts a line break after the Base64 text. Convert.FromBase64String in
				// DecryptData ignores white space, so Load still decodes it.
				writer.WriteLine(EncryptData (s));
				writer.Close ();
			}
			fileStream.Close ();
		}
	}

	/// <summary>
	/// Does nothing when CP.dat is absent, so on a first run the arrays keep whatever values the
	/// component already holds. Otherwise it decrypts the file text, deserializes it and replaces
	/// all sixteen array references with the loaded ones.
	/// </summary>
	public void Load()
	{
		if (File.Exists (Application.persistentDataPath + "/CP.dat")) {
			string s;
			using (StreamReader reader = new StreamReader (Application.persistentDataPath + "/CP.dat")) {
				// ReadToEnd takes the whole file, including the trailing line break from Save.
				// Text that is not valid Base64 makes DecryptData throw FormatException before any
				// field is assigned.
				s = DecryptData (reader.ReadToEnd ());
			}
			var serializer = new XmlSerializer(typeof(CP));

			using (MemoryStream stream = new MemoryStream ()) {
				using (var writer = new StreamWriter (stream)) {
					// The decrypted XML is written into a memory stream because the serializer
					// reads from a stream. AutoFlush pushes the text through immediately, so it is
					// fully in the stream before the rewind below.
					writer.AutoFlush = true;
					writer.WriteLine (s);
					// Writing leaves the position at the end, so the stream is rewound to 0 or
					// Deserialize would find no input.
					stream.Position = 0;
					CP p = serializer.Deserialize (stream) as CP;
					// Each loaded array replaces the field outright. The array lengths stored in
					// the file therefore become the lengths that the getters and Upgrade methods
					// index into.
					m_Unforgiven = p.Unforgiven;
					m_Rage = p.Rage;
					m_Razor = p.Razor;
					m_Tiger = p.Tiger;
					m_Savage = p.Savage;
					m_Fury = p.Fury;
					m_Elite = p.Elite;
					m_MonsterW = p.MonsterW;
					m_ZB = p.ZB;
					m_AP = p.AP;
					m_PinkyV = p.PinkyV;
					m_Punisher = p.Punisher;
					m_Gladiator = p.Gladiator;
					m_Beast = p.Beast;
					m_Predator = p.Predator;
					m_Chaos = p.Chaos;
				}
			}
		}
	}

	/// <summary>
	/// Turns text into Base64 ciphertext by AES-encrypting its UTF-8 bytes in a single
	/// TransformFinalBlock call. For example, 100 bytes of XML pad under PKCS7 to 112 bytes (seven
	/// 16-byte blocks), which Base64 encodes as 152 characters.
	/// </summary>
	public string EncryptData(string toEncrypt)
	{
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes(PrivateKey);
		// 256-AES key
		byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
		// RijndaelManaged keeps its default 128-bit block size here, which is the block size AES
		// uses.
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		// ECB takes no IV, so only the key is needed next to the ciphertext for DecryptData to
		// reverse it.
		rDel.Mode = CipherMode.ECB;
		// http://msdn.microsoft.com/en-us/library/system.security.cryptography.ciphermode.aspx
		rDel.Padding = PaddingMode.PKCS7;
		ICryptoTransform cTransform = rDel.CreateEncryptor();
		// TransformFinalBlock encrypts and pads the whole input in one call, so the entire
		// plaintext and ciphertext are held in memory together.
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		return Convert.ToBase64String(resultArray, 0, resultArray.Length);
	}

	/// <summary>
	/// Reverses EncryptData: it decodes the Base64, decrypts with the same key, mode and padding,
	/// and reads the bytes back as UTF-8. A change to any of those settings on one side must be
	/// mirrored on the other, or saved files stop decoding.
	/// </summary>
	public string DecryptData(string toDecrypt)
	{
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes(PrivateKey);
		// AES-256 key
		byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		rDel.Mode = CipherMode.ECB;
		// http://msdn.microsoft.com/en-us/library/system.security.cryptography.ciphermode.aspx
		rDel.Padding = PaddingMode.PKCS7;
		ICryptoTransform cTransform = rDel.CreateDecryptor();
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		// The decryptor strips the PKCS7 padding, so resultArray holds only the original text
		// bytes.
		return UTF8Encoding.UTF8.GetString(resultArray);
	}

	/// <summary>
	/// Returns slot 0 of the array chosen by carNo, where 0 picks m_Unforgiven and 15 picks m_Chaos
	/// in field order. Any carNo outside 0 to 15 falls through the switch and returns 0, so callers
	/// cannot tell an unknown car from a stored 0.
	/// </summary>
	public int TS(int carNo)
	{
		int m_Value = 0;
		switch (carNo) {
		case 0:
			return m_Unforgiven [0];

		case 1:
			
			return m_Rage [0];
		case 2:
			
			return m_Razor [0];
		case 3:
			
			return m_Tiger [0];
		case 4:
			
			return m_Savage [0];
		case 5:
			
			return m_Fury [0];
		case 6:
			
			return m_Elite [0];
		case 7:
			
			return m_MonsterW [0];
		case 8:
			
			return m_ZB [0];
		case 9:
			
			return m_AP [0];
		case 10:
			
			return m_PinkyV [0];
		case 11:
			
			return m_Punisher [0];
		case 12:
			
			return m_Gladiator [0];
		case 13:
			
			return m_Beast [0];
		case 14:
			
			return m_Predator [0];
		case 15:
			
			return m_Chaos [0];
		}
		return m_Value;
	}
	/// <summary>
	/// Adds 1 to the slot named by index in the chosen car's array and caps it at 5. For example, 3
	/// becomes 4, while 5 becomes 6 and is then set back to 5. The slot comes only from index, so
	/// passing 0 matches what TS reads. An unknown carNo changes nothing, and an index outside the
	/// array throws IndexOutOfRangeException.
	/// </summary>
	public void UpgradeTS(int carNo, int index)
	{
		switch (carNo) {
		case 0:
			
			m_Unforgiven [index] += 1;
			// The cap only trims from above, so a negative stored value is still raised by one on
			// each call.
			if (m_Unforgiven [index] >= 5) {
				m_Unforgiven [index] = 5;
			}
			break;

		case 1:
			
			m_Rage [index] += 1;
			if (m_Rage [index] >= 5) {
				m_Rage [index] = 5;
			}
			break;

		case 2:

			m_Razor [index] += 1;
			if (m_Razor [index] >= 5) {
				m_Razor [index] = 5;
			}
			break;

		case 3:

			m_Tiger [index] += 1;
			if (m_Tiger [index] >= 5) {
				m_Tiger [index] = 5;
			}
			break;

		case 4:

			m_Savage [index] += 1;
			if (m_Savage [index] >= 5) {
				m_Savage [index] = 5;
			}
			break;

		case 5:

			m_Fury [index] += 1;
			if (m_Fury [index] >= 5) {
				m_Fury [index] = 5;
			}
			break;

		case 6:

			m_Elite [index] += 1;
			if (m_Elite [index] >= 5) {
				m_Elite [index] = 5;
			}
			break;

		case 7:

			m_MonsterW [index] += 1;
			if (m_MonsterW [index] >= 5) {
				m_MonsterW [index] = 5;
			}
			break;

		case 8:

			m_ZB [index] += 1;
			if (m_ZB [index] >= 5) {
				m_ZB [index] = 5;
			}
			break;

		case 9:

			m_AP [index] += 1;
			if (m_AP [index] >= 5) {
				m_AP [index] = 5;
			}
			break;

		case 10:

			m_PinkyV [index] += 1;
			if (m_PinkyV [index] >= 5) {
				m_PinkyV [index] = 5;
			}
			break;

		case 11:

			m_Punisher [index] += 1;
			if (m_Punisher [index] >= 5) {
				m_Punisher [index] = 5;
			}
			break;

		case 12:

			m_Gladiator [index] += 1;
			if (m_Gladiator [index] >= 5) {
				m_Gladiator [index] = 5;
			}
			break;

		case 13:

			m_Beast [index] += 1;
			if (m_Beast [index] >= 5) {
				m_Beast [index] = 5;
			}
			break;

		case 14:

			m_Predator [index] += 1;
			if (m_Predator [index] >= 5) {
				m_Predator [index] = 5;
			}
			break;

		case 15:

			m_Chaos [index] += 1;
			if (m_Chaos [index] >= 5) {
				m_Chaos [index] = 5;
			}
			break;
		}
	}

	/// <summary>
	/// Uses the same carNo mapping as TS but reads slot 1, and returns 0 for a number outside 0 to
	/// 15.
	/// </summary>
	public int AC(int carNo)
	{
		int m_Value = 0;
		switch (carNo) {
		case 0:
			return m_Unforgiven [1];

		case 1:

			return m_Rage [1];
		case 2:

			return m_Razor [1];
		case 3:

			return m_Tiger [1];
		case 4:

			return m_Savage [1];
		case 5:

			return m_Fury [1];
		case 6:

			return m_Elite [1];
		case 7:

			return m_MonsterW [1];
		case 8:

			return m_ZB [1];
		case 9:

			return m_AP [1];
		case 10:

			return m_PinkyV [1];
		case 11:

			return m_Punisher [1];
		case 12:

			return m_Gladiator [1];
		case 13:

			return m_Beast [1];
		case 14:

			return m_Predator [1];
		case 15:

			return m_Chaos [1];
		}
		return m_Value;
	}
	/// <summary>
	/// Applies the same increment and cap as UpgradeTS, with the step and ceiling held in the
	/// locals m_Add and m_Total. Changing m_Total here raises the ceiling only for calls through
	/// this method. AC reads slot 1, but the slot written here is whatever index the caller passes.
	/// </summary>
	public void UpgradeAC(int carNo, int index)
	{
		int m_Total = 5;
		int m_Add = 1;

		switch (carNo) {
		case 0:

			// Two steps from 4: the first call makes the value 5, and the second makes it 6, which
			// the check below sets back to 5.
			m_Unforgiven [index] += m_Add;
			if (m_Unforgiven [index] >= m_Total) {
				m_Unforgiven [index] = m_Total;
			}
			break;

		case 1:

			m_Rage [index] += m_Add;
			if (m_Rage [index] >= m_Total) {
				m_Rage [index] = m_Total;
			}
			break;

		case 2:

			m_Razor [index] += m_Add;
			if (m_Razor [index] >= m_Total) {
				m_Razor [index] = m_Total;
			}
			break;

		case 3:

			m_Tiger [index] += m_Add;
			if (m_Tiger [index] >= m_Total) {
				m_Tiger [index] = m_Total;
			}
			break;

		case 4:

			m_Savage [index] += m_Add;
			if (m_Savage [index] >= m_Total) {
				m_Savage [index] = m_Total;
			}
			break;

		case 5:

			m_Fury [index] += m_Add;
			if (m_Fury [index] >= m_Total) {
				m_Fury [index] = m_Total;
			}
			break;

		case 6:

			m_Elite [index] += m_Add;
			if (m_Elite [index] >= m_Total) {
				m_Elite [index] = m_Total;
			}
			break;

		case 7:

			m_MonsterW [index] += m_Add;
			if (m_MonsterW [index] >= m_Total) {
				m_MonsterW [index] = m_Total;
			}
			break;

		case 8:

			m_ZB [index] += m_Add;
			if (m_ZB [index] >= m_Total) {
				m_ZB [index] = m_Total;
			}
			break;

		case 9:

			m_AP [index] += m_Add;
			if (m_AP [index] >= m_Total) {
				m_AP [index] = m_Total;
			}
			break;

		case 10:

			m_PinkyV [index] += m_Add;
			if (m_PinkyV [index] >= m_Total) {
				m_PinkyV [index] = m_Total;
			}
			break;

		case 11:

			m_Punisher [index] += m_Add;
			if (m_Punisher [index] >= m_Total) {
				m_Punisher [index] = m_Total;
			}
			break;

		case 12:

			m_Gladiator [index] += m_Add;
			if (m_Gladiator [index] >= m_Total) {
				m_Gladiator [index] = m_Total;
			}
			break;

		case 13:

			m_Beast [index] += m_Add;
			if (m_Beast [index] >= m_Total) {
				m_Beast [index] = m_Total;
			}
			break;

		case 14:

			m_Predator [index] += m_Add;
			if (m_Predator [index] >= m_Total) {
				m_Predator [index] = m_Total;
			}
			break;

		case 15:

			m_Chaos [index] += m_Add;
			if (m_Chaos [index] >= m_Total) {
				m_Chaos [index] = m_Total;
			}
			break;
		}
	}

	/// <summary>
	/// Reads slot 2 of the chosen car's array. Like the other getters, it returns 0 for a carNo
	/// outside 0 to 15 and throws if the array is null or shorter than three entries.
	/// </summary>
	public int BK(int carNo)
	{
		int m_Value = 0;
		switch (carNo) {
		case 0:
			return m_Unforgiven [2];

		case 1:

			return m_Rage [2];
		case 2:

			return m_Razor [2];
		case 3:

			return m_Tiger [2];
		case 4:

			return m_Savage [2];
		case 5:

			return m_Fury [2];
		case 6:

			return m_Elite [2];
		case 7:

			return m_MonsterW [2];
		case 8:

			return m_ZB [2];
		case 9:

			return m_AP [2];
		case 10:

			return m_PinkyV [2];
		case 11:

			return m_Punisher [2];
		case 12:

			return m_Gladiator [2];
		case 13:

			return m_Beast [2];
		case 14:

			return m_Predator [2];
		case 15:

			return m_Chaos [2];
		}
		return m_Value;
	}
	/// <summary>
	/// Raises the slot given by index by m_Add and caps it at m_Total. BK reads slot 2, so callers
	/// pass 2 to change that value. An out-of-range carNo leaves every array untouched.
	/// </summary>
	public void UpgradeBK(int carNo, int index)
	{
		int m_Total = 5;
		int m_Add = 1;

		switch (carNo) {
		case 0:

			m_Unforgiven [index] += m_Add;
			if (m_Unforgiven [index] >= m_Total) {
				m_Unforgiven [index] = m_Total;
			}
			break;

		case 1:

			m_Rage [index] += m_Add;
			if (m_Rage [index] >= m_Total) {
				m_Rage [index] = m_Total;
			}
			break;

		case 2:

			m_Razor [index] += m_Add;
			if (m_Razor [index] >= m_Total) {
				m_Razor [index] = m_Total;
			}
			break;

		case 3:

			m_Tiger [index] += m_Add;
			if (m_Tiger [index] >= m_Total) {
				m_Tiger [index] = m_Total;
			}
			break;

		case 4:

			m_Savage [index] += m_Add;
			if (m_Savage [index] >= m_Total) {
				m_Savage [index] = m_Total;
			}
			break;

		case 5:

			m_Fury [index] += m_Add;
			if (m_Fury [index] >= m_Total) {
				m_Fury [index] = m_Total;
			}
			break;

		case 6:

			m_Elite [index] += m_Add;
			if (m_Elite [index] >= m_Total) {
				m_Elite [index] = m_Total;
			}
			break;

		case 7:

			m_MonsterW [index] += m_Add;
			if (m_MonsterW [index] >= m_Total) {
				m_MonsterW [index] = m_Total;
			}
			break;

		case 8:

			m_ZB [index] += m_Add;
			if (m_ZB [index] >= m_Total) {
				m_ZB [index] = m_Total;
			}
			break;

		case 9:

			m_AP [index] += m_Add;
			if (m_AP [index] >= m_Total) {
				m_AP [index] = m_Total;
			}
			break;

		case 10:

			m_PinkyV [index] += m_Add;
			if (m_PinkyV [index] >= m_Total) {
				m_PinkyV [index] = m_Total;
			}
			break;

		case 11:

			m_Punisher [index] += m_Add;
			if (m_Punisher [index] >= m_Total) {
				m_Punisher [index] = m_Total;
			}
			break;

		case 12:

			m_Gladiator [index] += m_Add;
			if (m_Gladiator [index] >= m_Total) {
				m_Gladiator [index] = m_Total;
			}
			break;

		case 13:

			m_Beast [index] += m_Add;
			if (m_Beast [index] >= m_Total) {
				m_Beast [index] = m_Total;
			}
			break;

		case 14:

			m_Predator [index] += m_Add;
			if (m_Predator [index] >= m_Total) {
				m_Predator [index] = m_Total;
			}
			break;

		case 15:

			m_Chaos [index] += m_Add;
			if (m_Chaos [index] >= m_Total) {
				m_Chaos [index] = m_Total;
			}
			break;
		}
	}

	/// <summary>
	/// Reads slot 3 of the chosen car's array, with the same field order and the same fallback to 0
	/// as TS.
	/// </summary>
	public int HD(int carNo)
	{
		int m_Value = 0;
		switch (carNo) {
		case 0:
			return m_Unforgiven [3];

		case 1:

			return m_Rage [3];
		case 2:

			return m_Razor [3];
		case 3:

			return m_Tiger [3];
		case 4:

			return m_Savage [3];
		case 5:

			return m_Fury [3];
		case 6:

			return m_Elite [3];
		case 7:

			return m_MonsterW [3];
		case 8:

			return m_ZB [3];
		case 9:

			return m_AP [3];
		case 10:

			return m_PinkyV [3];
		case 11:

			return m_Punisher [3];
		case 12:

			return m_Gladiator [3];
		case 13:

			return m_Beast [3];
		case 14:

			return m_Predator [3];
		case 15:

			return m_Chaos [3];
		}
		return m_Value;
	}
	/// <summary>
	/// Declares m_Add before m_Total, unlike UpgradeAC, but the values and behaviour match it: add
	/// 1 to the given slot, then cap at 5. HD reads slot 3.
	/// </summary>
	public void UpgradeHD(int carNo, int index)
	{
		int m_Add = 1;
		int m_Total = 5;

		switch (carNo) {
		case 0:

			m_Unforgiven [index] += m_Add;
			if (m_Unforgiven [index] >= m_Total) {
				m_Unforgiven [index] = m_Total;
			}
			break;

		case 1:

			m_Rage [index] += m_Add;
			if (m_Rage [index] >= m_Total) {
				m_Rage [index] = m_Total;
			}
			break;

		case 2:

			m_Razor [index] += m_Add;
			if (m_Razor [index] >= m_Total) {
				m_Razor [index] = m_Total;
			}
			break;

		case 3:

			m_Tiger [index] += m_Add;
			if (m_Tiger [index] >= m_Total) {
				m_Tiger [index] = m_Total;
			}
			break;

		case 4:

			m_Savage [index] += m_Add;
			if (m_Savage [index] >= m_Total) {
				m_Savage [index] = m_Total;
			}
			break;

		case 5:

			m_Fury [index] += m_Add;
			if (m_Fury [index] >= m_Total) {
				m_Fury [index] = m_Total;
			}
			break;

		case 6:

			m_Elite [index] += m_Add;
			if (m_Elite [index] >= m_Total) {
				m_Elite [index] = m_Total;
			}
			break;

		case 7:

			m_MonsterW [index] += m_Add;
			if (m_MonsterW [index] >= m_Total) {
				m_MonsterW [index] = m_Total;
			}
			break;

		case 8:

			m_ZB [index] += m_Add;
			if (m_ZB [index] >= m_Total) {
				m_ZB [index] = m_Total;
			}
			break;

		case 9:

			m_AP [index] += m_Add;
			if (m_AP [index] >= m_Total) {
				m_AP [index] = m_Total;
			}
			break;

		case 10:

			m_PinkyV [index] += m_Add;
			if (m_PinkyV [index] >= m_Total) {
				m_PinkyV [index] = m_Total;
			}
			break;

		case 11:

			m_Punisher [index] += m_Add;
			if (m_Punisher [index] >= m_Total) {
				m_Punisher [index] = m_Total;
			}
			break;

		case 12:

			m_Gladiator [index] += m_Add;
			if (m_Gladiator [index] >= m_Total) {
				m_Gladiator [index] = m_Total;
			}
			break;

		case 13:

			m_Beast [index] += m_Add;
			if (m_Beast [index] >= m_Total) {
				m_Beast [index] = m_Total;
			}
			break;

		case 14:

			m_Predator [index] += m_Add;
			if (m_Predator [index] >= m_Total) {
				m_Predator [index] = m_Total;
			}
			break;

		case 15:

			m_Chaos [index] += m_Add;
			if (m_Chaos [index] >= m_Total) {
				m_Chaos [index] = m_Total;
			}
			break;
		}
	}

	/// <summary>
	/// Reads slot 4 of the chosen car's array. An array with fewer than five entries makes this
	/// throw IndexOutOfRangeException.
	/// </summary>
	public int P1D(int carNo)
	{
		int m_Value = 0;
		switch (carNo) {
		case 0:
			return m_Unforgiven [4];

		case 1:

			return m_Rage [4];
		case 2:

			return m_Razor [4];
		case 3:

			return m_Tiger [4];
		case 4:

			return m_Savage [4];
		case 5:

			return m_Fury [4];
		case 6:

			return m_Elite [4];
		case 7:

			return m_MonsterW [4];
		case 8:

			return m_ZB [4];
		case 9:

			return m_AP [4];
		case 10:

			return m_PinkyV [4];
		case 11:

			return m_Punisher [4];
		case 12:

			return m_Gladiator [4];
		case 13:

			return m_Beast [4];
		case 14:

			return m_Predator [4];
		case 15:

			return m_Chaos [4];
		}
		return m_Value;
	}
	/// <summary>
	/// Raises the slot given by index by one, capped at 5. P1D reads slot 4, so a caller passing 4
	/// moves that value from 0 to 5 in five calls, and further calls leave it at 5.
	/// </summary>
	public void UpgradeP1(int carNo, int index)
	{
		int m_Add = 1;
		int m_Total = 5;

		switch (carNo) {
		case 0:
			
			m_Unforgiven [index] += m_Add;
			if (m_Unforgiven [index] >= m_Total) {
				m_Unforgiven [index] = m_Total;
			}
			break;

		case 1:

			m_Rage [index] += m_Add;
			if (m_Rage [index] >= m_Total) {
				m_Rage [index] = m_Total;
			}
			break;

		case 2:

			m_Razor [index] += m_Add;
			if (m_Razor [index] >= m_Total) {
				m_Razor [index] = m_Total;
			}
			break;

		case 3:

			m_Tiger [index] += m_Add;
			if (m_Tiger [index] >= m_Total) {
				m_Tiger [index] = m_Total;
			}
			break;

		case 4:

			m_Savage [index] += m_Add;
			if (m_Savage [index] >= m_Total) {
				m_Savage [index] = m_Total;
			}
			break;

		case 5:

			m_Fury [index] += m_Add;
			if (m_Fury [index] >= m_Total) {
				m_Fury [index] = m_Total;
			}
			break;

		case 6:

			m_Elite [index] += m_Add;
			if (m_Elite [index] >= m_Total) {
				m_Elite [index] = m_Total;
			}
			break;

		case 7:

			m_MonsterW [index] += m_Add;
			if (m_MonsterW [index] >= m_Total) {
				m_MonsterW [index] = m_Total;
			}
			break;

		case 8:

			m_ZB [index] += m_Add;
			if (m_ZB [index] >= m_Total) {
				m_ZB [index] = m_Total;
			}
			break;

		case 9:

			m_AP [index] += m_Add;
			if (m_AP [index] >= m_Total) {
				m_AP [index] = m_Total;
			}
			break;

		case 10:

			m_PinkyV [index] += m_Add;
			if (m_PinkyV [index] >= m_Total) {
				m_PinkyV [index] = m_Total;
			}
			break;

		case 11:

			m_Punisher [index] += m_Add;
			if (m_Punisher [index] >= m_Total) {
				m_Punisher [index] = m_Total;
			}
			break;

		case 12:

			m_Gladiator [index] += m_Add;
			if (m_Gladiator [index] >= m_Total) {
				m_Gladiator [index] = m_Total;
			}
			break;

		case 13:

			m_Beast [index] += m_Add;
			if (m_Beast [index] >= m_Total) {
				m_Beast [index] = m_Total;
			}
			break;

		case 14:

			m_Predator [index] += m_Add;
			if (m_Predator [index] >= m_Total) {
				m_Predator [index] = m_Total;
			}
			break;

		case 15:

			m_Chaos [index] += m_Add;
			if (m_Chaos [index] >= m_Total) {
				m_Chaos [index] = m_Total;
			}
			break;
		}
	}

	/// <summary>
	/// Reads slot 5 of the chosen car's array, returning 0 only when carNo is outside 0 to 15.
	/// </summary>
	public int P2D(int carNo)
	{
		int m_Value = 0;
		switch (carNo) {
		case 0:
			return m_Unforgiven [5];

		case 1:

			return m_Rage [5];
		case 2:

			return m_Razor [5];
		case 3:

			return m_Tiger [5];
		case 4:

			return m_Savage [5];
		case 5:

			return m_Fury [5];
		case 6:

			return m_Elite [5];
		case 7:

			return m_MonsterW [5];
		case 8:

			return m_ZB [5];
		case 9:

			return m_AP [5];
		case 10:

			return m_PinkyV [5];
		case 11:

			return m_Punisher [5];
		case 12:

			return m_Gladiator [5];
		case 13:

			return m_Beast [5];
		case 14:

			return m_Predator [5];
		case 15:

			return m_Chaos [5];
		}
		return m_Value;
	}
	/// <summary>
	/// Raises the slot given by index by one, capped at 5. P2D reads slot 5. Nothing here checks
	/// that index is 5, so any valid slot can change.
	/// </summary>
	public void UpgradeP2(int carNo, int index)
	{
		int m_Add = 1;
		int m_Total = 5;

		switch (carNo) {
		case 0:
			
			m_Unforgiven [index] += m_Add;
			if (m_Unforgiven [index] >= m_Total) {
				m_Unforgiven [index] = m_Total;
			}
			break;

		case 1:

			m_Rage [index] += m_Add;
			if (m_Rage [index] >= m_Total) {
				m_Rage [index] = m_Total;
			}
			break;

		case 2:

			m_Razor [index] += m_Add;
			if (m_Razor [index] >= m_Total) {
				m_Razor [index] = m_Total;
			}
			break;

		case 3:

			m_Tiger [index] += m_Add;
			if (m_Tiger [index] >= m_Total) {
				m_Tiger [index] = m_Total;
			}
			break;

		case 4:

			m_Savage [index] += m_Add;
			if (m_Savage [index] >= m_Total) {
				m_Savage [index] = m_Total;
			}
			break;

		case 5:

			m_Fury [index] += m_Add;
			if (m_Fury [index] >= m_Total) {
				m_Fury [index] = m_Total;
			}
			break;

		case 6:

			m_Elite [index] += m_Add;
			if (m_Elite [index] >= m_Total) {
				m_Elite [index] = m_Total;
			}
			break;

		case 7:

			m_MonsterW [index] += m_Add;
			if (m_MonsterW [index] >= m_Total) {
				m_MonsterW [index] = m_Total;
			}
			break;

		case 8:

			m_ZB [index] += m_Add;
			if (m_ZB [index] >= m_Total) {
				m_ZB [index] = m_Total;
			}
			break;

		case 9:

			m_AP [index] += m_Add;
			if (m_AP [index] >= m_Total) {
				m_AP [index] = m_Total;
			}
			break;

		case 10:

			m_PinkyV [index] += m_Add;
			if (m_PinkyV [index] >= m_Total) {
				m_PinkyV [index] = m_Total;
			}
			break;

		case 11:

			m_Punisher [index] += m_Add;
			if (m_Punisher [index] >= m_Total) {
				m_Punisher [index] = m_Total;
			}
			break;

		case 12:

			m_Gladiator [index] += m_Add;
			if (m_Gladiator [index] >= m_Total) {
				m_Gladiator [index] = m_Total;
			}
			break;

		case 13:

			m_Beast [index] += m_Add;
			if (m_Beast [index] >= m_Total) {
				m_Beast [index] = m_Total;
			}
			break;

		case 14:

			m_Predator [index] += m_Add;
			if (m_Predator [index] >= m_Total) {
				m_Predator [index] = m_Total;
			}
			break;

		case 15:

			m_Chaos [index] += m_Add;
			if (m_Chaos [index] >= m_Total) {
				m_Chaos [index] = m_Total;
			}
			break;
		}
	}

	/// <summary>
	/// Reads slot 6 of the chosen car's array. Arrays loaded from a file with fewer than seven
	/// entries make this throw.
	/// </summary>
	public int P1R(int carNo)
	{
		int m_Value = 0;
		switch (carNo) {
		case 0:
			return m_Unforgiven [6];

		case 1:

			return m_Rage [6];
		case 2:

			return m_Razor [6];
		case 3:

			return m_Tiger [6];
		case 4:

			return m_Savage [6];
		case 5:

			return m_Fury [6];
		case 6:

			return m_Elite [6];
		case 7:

			return m_MonsterW [6];
		case 8:

			return m_ZB [6];
		case 9:

			return m_AP [6];
		case 10:

			return m_PinkyV [6];
		case 11:

			return m_Punisher [6];
		case 12:

			return m_Gladiator [6];
		case 13:

			return m_Beast [6];
		case 14:

			return m_Predator [6];
		case 15:

			return m_Chaos [6];
		}
		return m_Value;
	}
	/// <summary>
	/// Raises the slot given by index by one, capped at 5. P1R reads slot 6. The new value stays in
	/// memory until Save runs, either directly or through OnDisable.
	/// </summary>
	public void UpgradeP1R(int carNo, int index)
	{
		int m_Add = 1;
		int m_Total = 5;

		switch (carNo) {
		case 0:
			
			m_Unforgiven [index] += m_Add;
			if (m_Unforgiven [index] >= m_Total) {
				m_Unforgiven [index] = m_Total;
			}
			break;

		case 1:

			m_Rage [index] += m_Add;
			if (m_Rage [index] >= m_Total) {
				m_Rage [index] = m_Total;
			}
			break;

		case 2:

			m_Razor [index] += m_Add;
			if (m_Razor [index] >= m_Total) {
				m_Razor [index] = m_Total;
			}
			break;

		case 3:

			m_Tiger [index] += m_Add;
			if (m_Tiger [index] >= m_Total) {
				m_Tiger [index] = m_Total;
			}
			break;

		case 4:

			m_Savage [index] += m_Add;
			if (m_Savage [index] >= m_Total) {
				m_Savage [index] = m_Total;
			}
			break;

		case 5:

			m_Fury [index] += m_Add;
			if (m_Fury [index] >= m_Total) {
				m_Fury [index] = m_Total;
			}
			break;

		case 6:

			m_Elite [index] += m_Add;
			if (m_Elite [index] >= m_Total) {
				m_Elite [index] = m_Total;
			}
			break;

		case 7:

			m_MonsterW [index] += m_Add;
			if (m_MonsterW [index] >= m_Total) {
				m_MonsterW [index] = m_Total;
			}
			break;

		case 8:

			m_ZB [index] += m_Add;
			if (m_ZB [index] >= m_Total) {
				m_ZB [index] = m_Total;
			}
			break;

		case 9:

			m_AP [index] += m_Add;
			if (m_AP [index] >= m_Total) {
				m_AP [index] = m_Total;
			}
			break;

		case 10:

			m_PinkyV [index] += m_Add;
			if (m_PinkyV [index] >= m_Total) {
				m_PinkyV [index] = m_Total;
			}
			break;

		case 11:

			m_Punisher [index] += m_Add;
			if (m_Punisher [index] >= m_Total) {
				m_Punisher [index] = m_Total;
			}
			break;

		case 12:

			m_Gladiator [index] += m_Add;
			if (m_Gladiator [index] >= m_Total) {
				m_Gladiator [index] = m_Total;
			}
			break;

		case 13:

			m_Beast [index] += m_Add;
			if (m_Beast [index] >= m_Total) {
				m_Beast [index] = m_Total;
			}
			break;

		case 14:

			m_Predator [index] += m_Add;
			if (m_Predator [index] >= m_Total) {
				m_Predator [index] = m_Total;
			}
			break;

		case 15:

			m_Chaos [index] += m_Add;
			if (m_Chaos [index] >= m_Total) {
				m_Chaos [index] = m_Total;
			}
			break;
		}
	}

	/// <summary>
	/// Reads slot 7, the highest slot any getter uses, so this is the read that fixes the minimum
	/// array length at eight.
	/// </summary>
	public int P2R(int carNo)
	{
		int m_Value = 0;
		switch (carNo) {
		case 0:
			return m_Unforgiven [7];

		case 1:

			return m_Rage [7];
		case 2:

			return m_Razor [7];
		case 3:

			return m_Tiger [7];
		case 4:

			return m_Savage [7];
		case 5:

			return m_Fury [7];
		case 6:

			return m_Elite [7];
		case 7:

			return m_MonsterW [7];
		case 8:

			return m_ZB [7];
		case 9:

			return m_AP [7];
		case 10:

			return m_PinkyV [7];
		case 11:

			return m_Punisher [7];
		case 12:

			return m_Gladiator [7];
		case 13:

			return m_Beast [7];
		case 14:

			return m_Predator [7];
		case 15:

			return m_Chaos [7];
		}
		return m_Value;
	}
	/// <summary>
	/// Raises the slot given by index by one, capped at 5. P2R reads slot 7. Like every Upgrade
	/// method, it writes only to memory, and the change persists once Save is called or the
	/// component is disabled.
	/// </summary>
	public void UpgradeP2R(int carNo, int index)
	{
		int m_Add = 1;
		int m_Total = 5;

		switch (carNo) {
		case 0:
			
			m_Unforgiven [index] += m_Add;
			if (m_Unforgiven [index] >= m_Total) {
				m_Unforgiven [index] = m_Total;
			}
			break;

		case 1:

			m_Rage [index] += m_Add;
			if (m_Rage [index] >= m_Total) {
				m_Rage [index] = m_Total;
			}
			break;

		case 2:

			m_Razor [index] += m_Add;
			if (m_Razor [index] >= m_Total) {
				m_Razor [index] = m_Total;
			}
			break;

		case 3:

			m_Tiger [index] += m_Add;
			if (m_Tiger [index] >= m_Total) {
				m_Tiger [index] = m_Total;
			}
			break;

		case 4:

			m_Savage [index] += m_Add;
			if (m_Savage [index] >= m_Total) {
				m_Savage [index] = m_Total;
			}
			break;

		case 5:

			m_Fury [index] += m_Add;
			if (m_Fury [index] >= m_Total) {
				m_Fury [index] = m_Total;
			}
			break;

		case 6:

			m_Elite [index] += m_Add;
			if (m_Elite [index] >= m_Total) {
				m_Elite [index] = m_Total;
			}
			break;

		case 7:

			m_MonsterW [index] += m_Add;
			if (m_MonsterW [index] >= m_Total) {
				m_MonsterW [index] = m_Total;
			}
			break;

		case 8:

			m_ZB [index] += m_Add;
			if (m_ZB [index] >= m_Total) {
				m_ZB [index] = m_Total;
			}
			break;

		case 9:

			m_AP [index] += m_Add;
			if (m_AP [index] >= m_Total) {
				m_AP [index] = m_Total;
			}
			break;

		case 10:

			m_PinkyV [index] += m_Add;
			if (m_PinkyV [index] >= m_Total) {
				m_PinkyV [index] = m_Total;
			}
			break;

		case 11:

			m_Punisher [index] += m_Add;
			if (m_Punisher [index] >= m_Total) {
				m_Punisher [index] = m_Total;
			}
			break;

		case 12:

			m_Gladiator [index] += m_Add;
			if (m_Gladiator [index] >= m_Total) {
				m_Gladiator [index] = m_Total;
			}
			break;

		case 13:

			m_Beast [index] += m_Add;
			if (m_Beast [index] >= m_Total) {
				m_Beast [index] = m_Total;
			}
			break;

		case 14:

			m_Predator [index] += m_Add;
			if (m_Predator [index] >= m_Total) {
				m_Predator [index] = m_Total;
			}
			break;

		case 15:

			m_Chaos [index] += m_Add;
			if (m_Chaos [index] >= m_Total) {
				m_Chaos [index] = m_Total;
			}
			break;
		}
	}
}
