using System;
using System.IO;
using PBGame;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

// This class handles the local persistence of the Game data, in Binary format.
// It should be used as the first attemp to get saved game data instead of reading it from the server.
// The UID of the user is stored with the save, so that calling Load with a different
// UID will fail and the data won't be loaded.
public class LocalGameSave
{
    public static string GetFilename()
    {
        return Path.Combine(Application.persistentDataPath, "Game.bin");
    }

    public const string SAVENUMBER_KEY = "SaveNumber";
    public const string SAVEHMAC_KEY = "SaveHMAC";
    public const string SAVEUSER_KEY = "SaveUser";

    public static void Delete()
    {
        File.Delete(GetFilename());
    }

    /// <summary>
    /// The file is written first, then the user, save number and HMAC go to PlayerPrefs. Load
    /// accepts the file only while all three still match. Exceptions are logged and not rethrown.
    /// </summary>
    public static void Store(IPlayer player, byte[] pbBytes)
    {
        try
        {
            //  Save game binary data
            File.WriteAllBytes(GetFilename(), pbBytes);

            //  Save game data HMAC to avoid corrupt or encrypted files
            PlayerPrefs.SetString(SAVEUSER_KEY, RPCService.GetUID());
            PlayerPrefs.SetInt(SAVENUMBER_KEY, player.PlayerDO.SaveNumber);
            string hmacString = GetSaveHMAC(pbBytes);
            PlayerPrefs.SetString(SAVEHMAC_KEY, hmacString);
            PlayerPrefs.Save();
        }
        catch (System.Exception ex)
        {
            Debug.LogError(string.Format("Error saving game to local file.\n{0}", ex.ToString()));
        }
    }

    public static PBPlayer Load(int saveNumber)
    {
        try
        {
            // A save stored under another UID is never loaded.
            if (PlayerPrefs.GetString(SAVEUSER_KEY, null) != RPCService.GetUID())
                return null;
            int localSaveNumber = PlayerPrefs.GetInt(SAVENUMBER_KEY, 0);
            // The local copy is used only when its number is higher than the caller's. With
            // nothing stored the default is 0, which never exceeds a caller's 0.
            if (saveNumber < localSaveNumber)  //  The first time players will go through another login path 0 < 0 so they won't have local save until they play and get loaded
            {
                byte[] bytes = File.ReadAllBytes(GetFilename());
                //  Verify game data HMAC
                String localSaveHMAC = GetSaveHMAC(bytes);
                String savedHMAC = PlayerPrefs.GetString(SAVEHMAC_KEY, string.Empty);
                // A mismatch means the bytes differ from those hashed at store time, and the data
                // is discarded.
                if (localSaveHMAC.Equals(savedHMAC))
                {
                    PBPlayer player = PBHelper.DecodeByteArrayPB<PBPlayer>(bytes);
                    // The decoded save number must also equal the stored one, otherwise null is
                    // returned.
                    if (player.SaveNumber == localSaveNumber)
                    {
                        return player;
                    }
                }
                else
                {
                    Debug.Log("Invalid local save HMAC");
                }
            }
        }
        catch (System.Exception)
        {
            // A missing file or a decode error returns null instead of throwing.
            Debug.Log("Couldn't load local save");
        }

        return null;
    }

    public static string GetSaveHMAC(byte[] saveBytes) {
        // Secret Key for HMAC authentication
        ASCIIEncoding asciiEncoding = new ASCIIEncoding();
        byte[] hmacKey = asciiEncoding.GetBytes("YOUR_SAVE_HMAC_KEY");
        using (HMACMD5 hmac = new HMACMD5(hmacKey))
        {
            // An HMAC-MD5 is 16 bytes, which is 24 Base64 characters. The same bytes always give
            // the same string.
            return Convert.ToBase64String(hmac.ComputeHash(saveBytes));
        }
    }
}
