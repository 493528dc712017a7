/*
 * A ScriptableObject asset that holds deck widget sprites and animator parameter names. Awake
 * turns each parameter name into an Animator hash, and views read the hashes through the read-only
 * properties. The faction getters return the Plants sprite for Plants and the Zombie sprite for
 * any other faction. SetupCardColors and FindSpriteForColor map a hero's card colors to color
 * sprites.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.DeckEditor.Selector
{
  [Serializable]
  public class DeckWidgetConfig : ScriptableObject
  {
    /// <summary>
    /// Asset path constant for this config; this file does not load it itself.
    /// </summary>
    public const string DECK_WIDGET_ASSET_PATH = "Prefabs/UI/DeckWidgetConfig";

    /// <summary>
    /// These serialized private sprites are reached only through the faction getters below.
    /// </summary>
    [SerializeField] [Header("Cards")] private Sprite ZombieCardBackground;
    
    [SerializeField] private Sprite PlantCardBackground;

    [SerializeField] private Sprite CreatePlantBackgroundHeroImage;
    [SerializeField] private Sprite CreateZombieBackgroundHeroImage;

    [SerializeField] private Sprite CreatePlantHeroImage;
    [SerializeField] private Sprite CreateZombieHeroImage;

    /// <summary>
    /// Each CardColor case in GetCardColorSprite reads one of these public sprites.
    /// </summary>
    public Sprite BrainySprite;
    public Sprite GuardianSprite;
    public Sprite HeartySprite;
    public Sprite HungrySprite;
    public Sprite KabloomSprite;
    public Sprite MadcapSprite;
    public Sprite MegaGroSprite;
    public Sprite SmartySprite;
    public Sprite SneakySprite;
    public Sprite SolarSprite;

    public float LockedDimAmount = 0.3f;

    /// <summary>
    /// Each string must match a parameter name in the widget's Animator controller. Only their
    /// hashes, computed in Awake, are exposed.
    /// </summary>
    [SerializeField] [Header("Animation Parameters")]
    private string VisibleAnimParam = "Visible";

    [SerializeField] private string NewIconVisibleAnimParam = "NewIconVisible";
    [SerializeField] private string LockIconVisibleAnimParam = "LockIconVisible";
    [SerializeField] private string InvalidIconVisibleAnimParam = "InvalidIconVisible";
    [SerializeField] private string DeleteWiggleAnimParam = "DeleteWiggle";
    [SerializeField] private string UnlockAnimTrigger = "Unlock";
    [SerializeField] private string IsSelectedAnimParam = "IsSelected";
    [SerializeField] private string IsFactionPlantsAnimParm = "IsPlantsFaction";
    [SerializeField] private string CreateNewDeckAnimParam = "CreateNewDeck";


    /// <summary>
    /// A layer name kept as a string; unlike the parameters it is not hashed.
    /// </summary>
    [SerializeField] public string BackGroundAnimLayer = "FactionLayer";
    public string CreateNewDeckLocKey = "CreateNewDeck";

    /// <summary>
    /// Every hash stays 0 until Awake runs.
    /// </summary>
    private int VisibleAnimParamHash;
    private int NewIconVisibleAnimParamHash;
    private int LockIconVisibleAnimParamHash;
    private int InvalidIconVisibleAnimParamHash;
    private int DeleteWiggleAnimParamHash;
    private int UnlockAnimTriggerParamHash;
    private int IsSelectedAnimParamHash;
    private int IsFactionPlantsAnimParamHash;
    private int CreateNewDeckAnimParamHash;

    public Sprite GetDefaultHeroSprite(FactionType faction)
    {
      // Any faction other than Plants gets the Zombie sprite, and the same holds for the two
      // getters below.
      return faction == FactionType.Plants ? CreatePlantBackgroundHeroImage : CreateZombieBackgroundHeroImage;
    }

    public Sprite GetHeroSprite(FactionType faction)
    {
      return faction == FactionType.Plants ? CreatePlantHeroImage : CreateZombieHeroImage;
    }

    public Sprite GetCardBackgroundSprite(FactionType faction)
    {
      return faction == FactionType.Plants ? PlantCardBackground : ZombieCardBackground;
    }

    public int VisibleAnimHash
    {
      get { return VisibleAnimParamHash; }
    }

    public int NewIconVisibleAnimHash
    {
      get { return NewIconVisibleAnimParamHash; }
    }

    public int LockIconVisibleAnimHash
    {
      get { return LockIconVisibleAnimParamHash; }
    }

    public int InvalidIconVisibleAnimHash
    {
      get { return InvalidIconVisibleAnimParamHash; }
    }

    public int DeleteWiggleAnimHash
    {
      get { return DeleteWiggleAnimParamHash; }
    }

    public int UnlockAnimTriggerHash
    {
      get { return UnlockAnimTriggerParamHash; }
    }

    public int IsSelectedAnimHash
    {
      get { return IsSelectedAnimParamHash; }
    }

    public int IsFactionPlantsAnimHash
    {
      get { return IsFactionPlantsAnimParamHash; }
    }

    public int CreateNewDeckAnimHash
    {
      get { return CreateNewDeckAnimParamHash; }
    }

    /// <summary>
    /// Unity calls Awake when the ScriptableObject instance is created or loaded. The hashes
    /// reflect the name strings at that moment; changing a name afterwards leaves its hash stale.
    /// </summary>
    private void Awake()
    {
      VisibleAnimParamHash = Animator.StringToHash(VisibleAnimParam);
      NewIconVisibleAnimParamHash = Animator.StringToHash(NewIconVisibleAnimParam);
      LockIconVisibleAnimParamHash = Animator.StringToHash(LockIconVisibleAnimParam);
      InvalidIconVisibleAnimParamHash = Animator.StringToHash(InvalidIconVisibleAnimParam);
      DeleteWiggleAnimParamHash = Animator.StringToHash(DeleteWiggleAnimParam);
      UnlockAnimTriggerParamHash = Animator.StringToHash(UnlockAnimTrigger);
      IsSelectedAnimParamHash = Animator.StringToHash(IsSelectedAnimParam);
      IsFactionPlantsAnimParamHash = Animator.StringToHash(IsFactionPlantsAnimParm);
      CreateNewDeckAnimParamHash = Animator.StringToHash(CreateNewDeckAnimParam);
    }

    public void SetupCardColors(DeckWidgetView view, HeroConfig heroConfig)
    {
      // When the hero has no colors, the panel is hidden and no sprites are looked up.
      var colors = CardColorUtils.GetColors(heroConfig.Colors);
      if (colors.Count == 0)
      {
        view.DeckColorPanel.SetActive(false);
        return;
      }

      view.DeckColorPanel.SetActive(true);
      // Passes one sprite per color, in the same order as the colors.
      view.SetCardColors(FindSpriteForColor(colors));
    }

    public List<Sprite> FindSpriteForColor(IList<CardColor> cardColor)
    {
      var colorSpriteList = new List<Sprite>();
      // The output has the same length and order as the input, and any color without a case
      // becomes a null entry.
      for (var i = 0; i < cardColor.Count; i++)
      {
        colorSpriteList.Add(GetCardColorSprite(cardColor[i]));
      }

      return colorSpriteList;
    }

    private Sprite GetCardColorSprite(CardColor cardColor)
    {
      switch (cardColor)
      {
        case CardColor.Kabloom:
          return KabloomSprite;
        case CardColor.MegaGro:
          return MegaGroSprite;
        case CardColor.Guardian:
          return GuardianSprite;
        case CardColor.Smarty:
          return SmartySprite;
        case CardColor.Solar:
          return SolarSprite;
        case CardColor.Brainy:
          return BrainySprite;
        case CardColor.Hearty:
          return HeartySprite;
        case CardColor.Sneaky:
          return SneakySprite;
        case CardColor.Hungry:
          return HungrySprite;
        case CardColor.Madcap:
          return MadcapSprite;
      }
      // Reached for any CardColor value not listed in the switch.
      return null;
    }
  }
}
