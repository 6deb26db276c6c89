/*
 * Drives an account window that either links Facebook, Game Center or Google to the current local
 * user or, once the recover button is pressed, signs in with one of them and moves the game onto
 * that account's user. OnEnable decides which buttons show, and SetupButtons paints each one as
 * linked or unlinked from the local user's ids. Each click handler branches on recoverMode.
 * Recovery runs per platform as platform sign-in, then a lookup of the game user by platform id,
 * then a warning popup, then game login, and finally RecoverGameFromUserId, which restarts the
 * game when the user id differs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using MinoVo;
using static MinoVo.Social;
using System;
using MinoVoServices;
using MinoVoConfig;

public class SocialLoginController : WindowController 
{
    /// <summary>
    /// Read in OnEnable to decide whether the recover button is shown.
    /// </summary>
    public bool showRecoverButton = true;
    public Button facebookButton;
    public Button gameCenterButton;
    public Button googleButton;
    public GameObject recoverAccountButton;
    public LocalizedText accountTitle;
    public LocalizedText accountDesc;
    /// <summary>
    /// When true, a successful link closes this window and opens profile setup.
    /// </summary>
    public bool openProfileSetupOnLogin = false;

    /// <summary>
    /// Switches the platform handlers from linking to recovery. OnRecoverButton sets it and
    /// OnDisable clears it, so each opening starts in link mode.
    /// </summary>
    private bool recoverMode = false;

    void Start()
    {
        // OnEnable also skips re-activating Game Center on Android.
        if (Application.platform == RuntimePlatform.Android)
        {
            gameCenterButton.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        recoverAccountButton.gameObject.SetActive(showRecoverButton);

        // Resets labels on buttons that are already active, undoing recover labels left over from
        // a previous opening.
        if (googleButton.gameObject.activeInHierarchy)
        {
            googleButton.GetComponentInChildren<LocalizedText>().SetTextId("SOCIAL_LOGIN_GOOGLE");
        }
        if (gameCenterButton.gameObject.activeInHierarchy)
        {
            gameCenterButton.GetComponentInChildren<LocalizedText>().SetTextId("SOCIAL_LOGIN_GAMECENTER");
        }
        if (facebookButton.gameObject.activeInHierarchy)
        {
            facebookButton.GetComponentInChildren<LocalizedText>().SetTextId("SOCIAL_LOGIN_FACEBOOK");
        }

        // Without a local user there is nothing to link to, so every platform button and the
        // recover button are hidden.
        if (localUser != null)
        {
            facebookButton.gameObject.SetActive(true);
            googleButton.gameObject.SetActive(true);
            recoverAccountButton.gameObject.SetActive(showRecoverButton && true);

            if (Application.platform != RuntimePlatform.Android)
            {
                gameCenterButton.gameObject.SetActive(true);
            }
            // Runs after the buttons are activated because SetupButtons checks activeInHierarchy.
            SetupButtons();

            if (showRecoverButton)
            {
                accountTitle.SetTextId("ACCOUNT_LOGIN_TITLE");
                accountDesc.SetTextId("ACCOUNT_LOGIN_DESC");
            }
        }
        else
        {
            facebookButton.gameObject.SetActive(false);
            gameCenterButton.gameObject.SetActive(false);
            googleButton.gameObject.SetActive(false);
            recoverAccountButton.gameObject.SetActive(false);
        }
    }

    void SetupButtons()
    {
        // A platform counts as linked when the local user's id for it is non-empty. An inactive
        // button is always painted unlinked.
        if (facebookButton.gameObject.activeInHierarchy && !(string.IsNullOrEmpty(localUser.facebookId)))
        {
            SetLinkedButton(facebookButton, "SOCIAL_LOGIN_FACEBOOK_LINKED");
        }
        else 
        {
            SetUnlinkedButton(facebookButton, "SOCIAL_LOGIN_FACEBOOK");
        }
        
        if (gameCenterButton.gameObject.activeInHierarchy && !(string.IsNullOrEmpty(localUser.gameCenterId)))
        {
            SetLinkedButton(gameCenterButton, "SOCIAL_LOGIN_GAMECENTER_LINKED");
        }
        else 
        {
            SetUnlinkedButton(gameCenterButton, "SOCIAL_LOGIN_GAMECENTER");
        }
        
        if (googleButton.gameObject.activeInHierarchy && !(string.IsNullOrEmpty(localUser.googleId)))
        {
            // A linked Google button stays clickable, in red with a logout label, because
            // OnGoogleButton offers unlinking for it. Linked Facebook and Game Center buttons are
            // disabled instead.
            SetLinkedButton(googleButton, "SOCIAL_LOGOUT_GOOGLE", disable: false, color: Color.red);
        }
        else 
        {
            SetUnlinkedButton(googleButton, "SOCIAL_LOGIN_GOOGLE");
        }
    }

    /// <summary>
    /// By default this disables the button. The label is recoloured to RGB 48/216/226 over 255 when
    /// no colour is given.
    /// </summary>
    void SetLinkedButton(Button button, string textId, bool disable = true, Color? color = null)
    {
        if (button != null)
        {
            button.interactable = !disable;

            LocalizedText localizedText = button.GetComponentInChildren<LocalizedText>();
            if (localizedText != null)
            {
                if(!color.HasValue)
                {
                    color = new Color(48.0f/255.0f, 216.0f/255.0f, 226.0f/255.0f);
                }
                localizedText.color = color.Value;
                localizedText.SetTextId(textId);
            }
        }
    }

    /// <summary>
    /// Only the label changes here; interactable keeps whatever value it had.
    /// </summary>
    void SetUnlinkedButton(Button button, string textId)
    {
        if (button != null)
        {
            LocalizedText localizedText = button.GetComponentInChildren<LocalizedText>();
            if (localizedText != null)
            {
                localizedText.color = new Color(149.0f/255.0f, 125.0f/255.0f, 75.0f/255.0f);
                localizedText.SetTextId(textId);
            }
        }
    }

    void OnDisable()
    {
        recoverMode = false;
    }

    void LogLinkAccount(string platform)
    {
    }

    void LogUnlinkAccount(string platform)
    {
    }

    void AccountLinked(string platform)
    {
        LogLinkAccount(platform);
        if (openProfileSetupOnLogin)
        {
            Close();
            DialogModalManager.instance.ShowSocialSetupProfileModal();
        }
    }

    void LogRecoverAccount(string platform)
    {
    }

    public void OnFacebookButton()
    {
        // The Facebook SDK session is ended before either branch, so the login or link that
        // follows starts logged out.
        FB.Logout();

        if (recoverMode)
        {
            ActivityDimmer.Show();
            // In recover mode, a successful Facebook login goes on to the account lookup. A
            // failure hides the dimmer and shows a login-failed modal.
            Authorizer.FacebookLogin(() => { RecoverGameFromFacebook(); }, 
                _ => { ActivityDimmer.Hide(); GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC"); });
        }
        else
        {
            // In link mode the social manager performs the link. Its failure callback receives a
            // modal button index, which AccountLinkFailedAlreadyLinked handles.
            GeneralManager.Instance.SocialManager.LinkFacebookAccount(() => { AccountLinkSucceded(); }, AccountLinkFailedAlreadyLinked);
        }
    }

    public void OnGameCenterButton()
    {
        if (recoverMode)
        {
            ActivityDimmer.Show();
            // Game Center sign-in goes through Unity's Social API, and success continues to the
            // account lookup.
            UnityEngine.Social.localUser.Authenticate((bool succeded) => 
            {
                if (succeded)
                {
                    RecoverGameFromGameCenter();
                }
                else
                {
                    ActivityDimmer.Hide();
                    GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC");
                }
            });
        }
        else
        {
            GeneralManager.Instance.SocialManager.LinkGameCenterAccount(() => { AccountLinkSucceded(); }, AccountLinkFailedAlreadyLinked);
        }
    }

    public void OnGoogleButton()
    {
        // All Google work is wrapped here so it can run either at once or after the GET_ACCOUNTS
        // permission is granted.
        Action onPermissionOK = () =>
        {
            if (recoverMode)
            {
                ActivityDimmer.Show();
                // A Play Games user who is already authenticated skips a second Authenticate call.
                if (PlayGamesPlatform.Instance.localUser != null && PlayGamesPlatform.Instance.localUser.authenticated)
                {
                    RecoverGameFromGoogle();
                }
                else
                {
                    PlayGamesPlatform.Instance.Authenticate((bool success) => 
                    {
                        if (success)
                        {
                            RecoverGameFromGoogle();
                        }
                        else
                        {
                            ActivityDimmer.Hide();
                            GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC");
                        }
                    });
                }
            }
            else if (string.IsNullOrEmpty(localUser.googleId))
            {
                // With no googleId the account is linked. Otherwise the button acts as logout and
                // asks for confirmation before unlinking.
                GeneralManager.Instance.SocialManager.LinkGoogleAccount(() => { AccountLinkSucceded(); }, AccountLinkFailedAlreadyLinked);
            }
            else
            {
                ActivityDimmer.Hide();
                // Button 1 confirms. A successful unlink repaints the buttons and raises the
                // Google Play logout notification; a failure shows an unlink-failed modal.
                GenericModalController.CreateTemporary("SETTINGS_ACCOUNT_LOGOUT", "SETTINGS_ACCOUNT_GOOGLE_LOGOUT", (int button) => 
                {
                    if (button == 1)
                    {
                        ActivityDimmer.Show();
                        localUser.UnlinkGoogleAccount(() => 
                        {
                            ActivityDimmer.Hide();
                            SetupButtons();
                            LogUnlinkAccount("Google");
                            NotificationCenter.TriggerOnGooglePlayLogout();
                        }, (error) =>
                        {
                            ActivityDimmer.Hide();
                            GenericModalController.CreateTemporary("SETTINGS_ACCOUNT_UNLINK_FAILED", "SETTINGS_ACCOUNT_UNLINK_FAILED_DESC");
                        });
                    }
                }, "SETTINGS_ACCOUNT_LOGOUT_OK", "SETTINGS_ACCOUNT_LOGOUT_CANCEL", horizontal: false);
            }
        };

        if (!PermissionUtil.HasPermission(PermissionUtil.Permission.GET_ACCOUNTS))
        {
            // Both delegates are declared as null first so each lambda can refer to the other when
            // removing both handlers.
            PermissionUtil.PermissionGrantedDelegate onPermissionGranted = null;
            PermissionUtil.PermissionDeniedDelegate onPermissionDenied = null;

            // On grant the Google work runs and both handlers remove themselves, so later
            // permission results do not run it again.
            onPermissionGranted = (permission) => 
            {
                onPermissionOK();
                PermissionUtil.OnPermissionDenied -= onPermissionDenied;
                PermissionUtil.OnPermissionGranted -= onPermissionGranted;
            };

            onPermissionDenied = (permission) =>
            {
                Action unregisterCallbacks = () => 
                {
                    PermissionUtil.OnPermissionDenied -= onPermissionDenied;
                    PermissionUtil.OnPermissionGranted -= onPermissionGranted;
                };
                // Builds keys such as PERMISSION_DENIED_LINKGOOGLE_TITLE. Here {0} becomes DENIED
                // or NEEDED, {1} becomes TITLE or DESC, and recoverMode picks LOADGOOGLE or
                // LINKGOOGLE for the middle.
                string localizationBase = "PERMISSION_{0}_" + (recoverMode ? "LOADGOOGLE" : "LINKGOOGLE") + "_{1}";
                // When a rationale should be shown, OK asks for the permission again with both
                // handlers still registered, so the next result goes through them. Cancel removes
                // the handlers.
                if (PermissionUtil.ShouldShowRequestPermissionRationale(PermissionUtil.Permission.GET_ACCOUNTS))
                {
                    GenericModalController.CreateTemporary(string.Format(localizationBase, "DENIED", "TITLE"), string.Format(localizationBase, "DENIED", "DESC"), (int button) =>
                    {
                        if (button == 1)
                        {
                            PermissionUtil.RequestPermission(PermissionUtil.Permission.GET_ACCOUNTS);
                        }
                        else
                        {
                            unregisterCallbacks();
                        }
                    }, "GENERIC_OK", "GENERIC_CANCEL");
                }
                else
                {
                    // Otherwise only an informative modal is shown, and the handlers are removed
                    // at once without waiting for an answer.
                    GenericModalController.CreateTemporary(string.Format(localizationBase, "NEEDED", "TITLE"), string.Format(localizationBase, "NEEDED", "DESC"), (int button) =>
                    {
                    }, "GENERIC_OK");
                    unregisterCallbacks();
                }
            };

            PermissionUtil.OnPermissionGranted += onPermissionGranted;
            PermissionUtil.OnPermissionDenied += onPermissionDenied;
            PermissionUtil.RequestPermission(PermissionUtil.Permission.GET_ACCOUNTS);
        }
        else
        {
            // When the permission is already held, the Google work runs directly.
            onPermissionOK();
        }
    }

    public void OnRecoverButton()
    {
        // Puts every visible platform button into recover form, re-enabling even linked ones.
        // Setting recoverMode then changes what the next click on each of them does.
        recoverAccountButton.gameObject.SetActive(false);
        if (facebookButton.gameObject.activeInHierarchy)
        {
            SetRecoverButton(facebookButton, "SOCIAL_RECOVER_FACEBOOK");
        }
        if (gameCenterButton.gameObject.activeInHierarchy)
        {
            SetRecoverButton(gameCenterButton, "SOCIAL_RECOVER_GAMECENTER");
        }
        if (googleButton.gameObject.activeInHierarchy)
        {
            SetRecoverButton(googleButton, "SOCIAL_RECOVER_GOOGLE");
        }
        accountTitle.SetTextId("SOCIAL_RECOVER_TITLE");
        accountDesc.SetTextId("SOCIAL_RECOVER_DESC");
        recoverMode = true;
    }

    private void SetRecoverButton(Button button, string textId)
    {
        button.interactable = true;
        button.GetComponentInChildren<LocalizedText>().SetTextId(textId);
        button.GetComponentInChildren<LocalizedText>().color = new Color(149.0f/255.0f, 125.0f/255.0f, 75.0f/255.0f);
    }

    private void RecoverGameFromUserId(string userId)
    {
        ActivityDimmer.Hide();
        // Recovering the account the game already uses only shows a notice. Any other id enables
        // picture sync, is stored through MultiDevice, and the game restarts.
        if (userId == RPCService.GetUID())
        {
            ShowRecoverSameGame();
        }
        else
        {
            PicSync.EnableFeature();
            MultiDevice.SetUserId(userId);
            GeneralManager.Restart();
        }
    }

    private void RecoverGameFromFacebook()
    {
        // Looking the user up by Facebook id confirms a game account is linked before anything
        // switches. AccountNotFound gets a not-linked message; any other error gets the generic
        // login failure.
        User.LoadUserFromFacebookId(FB.UserId, (tempUser) => 
        {
            RecoverPopup(() => 
            {
                ActivityDimmer.Show();
                Authorizer.LoginWithFacebook((user) => 
                {
                    // The customId passed on is read from localUser when this login callback runs.
                    RecoverGameFromUserId(localUser.customId);
                    LogRecoverAccount("FB");
                }, (error) => { ActivityDimmer.Hide(); GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC"); });
            });
        }, 
        (error) => 
        { 
            ActivityDimmer.Hide(); 
            if (error.code == ErrorCode.AccountNotFound) {
                GenericModalController.CreateTemporary("SETTINGS_RECOVER_NOTLINKED", "SETTINGS_RECOVER_NOTLINKED_DESC");
            } else {
                GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC");
            }
        });
    }

    private void RecoverGameFromGameCenter()
    {
        // Follows the same lookup, warning and login sequence as the Facebook path, keyed by the
        // Game Center user id.
        User.LoadUserFromGameCenterId(UnityEngine.Social.localUser.id, (tempUser) => 
        {
            RecoverPopup(() => 
            {
                ActivityDimmer.Show();
                Authorizer.LoginWithGameCenter((user) => 
                {
                    RecoverGameFromUserId(localUser.customId);
                    LogRecoverAccount("GameCenter");
                }, (error) => { ActivityDimmer.Hide(); GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC"); });
            });
        }, 
        (error) => 
        { 
            ActivityDimmer.Hide(); 
            if (error.code == ErrorCode.AccountNotFound) {
                GenericModalController.CreateTemporary("SETTINGS_RECOVER_NOTLINKED", "SETTINGS_RECOVER_NOTLINKED_DESC");
            } else {
                GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC");
            }
        });
    }

    private void RecoverGameFromGoogle() 
    {
        // Follows the same sequence again, keyed by the Play Games user id.
        User.LoadUserFromGoogleId(PlayGamesPlatform.Instance.localUser.id, (tempUser) => 
        {
            RecoverPopup(() => 
            {
                ActivityDimmer.Show();
                Authorizer.LoginWithGoogle((user) => 
                {
                    RecoverGameFromUserId(localUser.customId);
                    LogRecoverAccount("Google");
                }, (error) => { ActivityDimmer.Hide(); GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC"); });
            });
        }, 
        (error) => 
        { 
            ActivityDimmer.Hide(); 
            if (error.code == ErrorCode.AccountNotFound) {
                GenericModalController.CreateTemporary("SETTINGS_RECOVER_NOTLINKED", "SETTINGS_RECOVER_NOTLINKED_DESC");
            } else {
                GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC");
            }
        });
    }

    private void RecoverPopup(UnityEngine.Events.UnityAction onContinue)
    {
        // Hides the dimmer the caller showed so the warning can be answered. Only button index 1
        // continues; any other index simply drops the recovery.
        ActivityDimmer.Hide(); 
        GenericModalController.CreateTemporary("SETTINGS_RECOVER_WARNING", "SETTINGS_RECOVER_WARNING_DESC", (buttonIndex) =>
        {
        	if (buttonIndex == 1)
            	onContinue();
        }, "CONTINUE", "CANCEL");
    }

    private void ShowRecoverSameGame()
    {
        GenericModalController.CreateTemporary("SETTINGS_RECOVER_SAME", "SETTINGS_RECOVER_SAME_DESC");
    }

    private void AccountLinkSucceded()
    {
        // Repaints the buttons so the newly linked platform shows as linked.
        SetupButtons();
        if (openProfileSetupOnLogin)
        {
            Close();
            DialogModalManager.instance.ShowSocialSetupProfileModal();
        }
    }

    private void AccountLinkFailedAlreadyLinked(int buttonIndex)
    {
        // Button 1 on the failure modal closes this window and opens account info; any other index
        // leaves the window open.
        if (buttonIndex == 1)
        {
            Close();
            DialogModalManager.instance.ShowAccountInfo();
        }
    }
}
