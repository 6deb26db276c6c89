/*
 * Runs a HUD counter for one currency that slides in, counts up through a SimpleTicker and slides
 * out again. OnEnable seeds the ticker's base amount from the wallet or the museum value, as
 * chosen by currencyType. IncreaseValue sets a target relative to that base and starts counting.
 * TriggerHUDSlideIn stores a callback and fires the animator trigger, and TriggerOnSlideInFinish
 * runs the callback and starts counting. When the ticker reports it has finished, the SlideOut
 * trigger fires.
 */
using UnityEngine;

public class CurrencyHUDElement : MonoBehaviour {
    public CurrencyTypes currencyType;
    public SimpleTicker ticker;

    private Animator animator;
    private System.Action callback;

    private IPlayer player;
    private IMuseum museum;
    private IWalletManager walletManager;

    private void Awake() {
        // Player, museum and wallet are cached once here and read again only in OnEnable.
        this.player = Singleton<GeneralManager>.Instance.Player; 
        museum = this.player.Museum;  
        walletManager = this.player.Wallet; 

        this.animator = this.gameObject.GetComponent<Animator>();
    }

    private void OnEnable() {
        switch (currencyType) {
        case CurrencyTypes.Regular:
            SetValue(walletManager.GetAmount("regular"));
            break;
        case CurrencyTypes.Premium:
            SetValue(walletManager.GetAmount("premium"));
            break;
        case CurrencyTypes.MuseumValue:
            SetValue(museum.Value);
            break;
        }
    }

    public void SetValue(long amount) {
        
        this.ticker.baseAmount = amount;
    }

    public void IncreaseValue(long amount) {
        // The target is relative to the base amount: a base of 100 plus 25 counts up to 125.
        this.ticker.newAmount = this.ticker.baseAmount + amount;
        this.ticker.StartCounting();
        
        // When the ticker reports it has finished, the element slides out; subscribed once.
        this.ticker.OnFinishCounting -= OnFinishCounting;
        this.ticker.OnFinishCounting += OnFinishCounting;
    }

    public void TriggerHUDSlideIn(System.Action callback) {
        this.callback = callback;
        
        if (this.animator != null) {
            this.animator.SetTrigger("SlideIn");
        }
    }

    public void TriggerOnSlideInFinish() {
        if (this.callback != null) {
            this.callback();
        }

        StartCounting();
    }

    public void StartCounting() {
        this.ticker.StartCounting();
    }

    private void OnFinishCounting() {
        if (this.animator != null) {
            this.animator.SetTrigger("SlideOut");
        }
    }
}
