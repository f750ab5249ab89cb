namespace ZalroRia.FENRARIXTuringMedias.FENRARIXTuringEnums
{
    // The values of the job settings coded in the Turing string.

    public enum EScalingMode
    {
        NotUsed = 0,
        Percentage = 1,
        FitToPaper = 2
    }

    public enum EMediaSize
    {
        ANSI_Letter,
        ANSI_Legal,
        ANSI_Tabloid,
        ANSI_C,
        ANSI_D,
        ANSI_E,
        ISO_A4,
        ISO_A3,
        ISO_A2,
        ISO_A1,
        ISO_A0,
        JIS_B1,
        JIS_B0,
        /// <summary>
        /// The user's custom size.
        /// </summary>
        MEDIA_SIZE_NONE_USER
    }

    public enum EInputBin
    {
        kAutoSelect,
        kManual,
        kTray1,
        kOpenSlot,
        kRoll1,
        kRoll2,
        kRoll3,
        kRoll4,
        kRoll5,
        kRoll6,
        kRoll7,
        Roll,
        Perfed,
        TangentialRoll
    }

    public enum ERotate
    {
        RotateOff,
        Rotate90,
        Rotate180,
        Rotate270
    }

    public enum EOnOff
    {
        Off,
        On
    }

    public enum ECutter
    {
        Off,
        On,
        MultiPage
    }

    public enum EMarginsLayout
    {
        PrintableWithMargins,
        Off,
        kOversize
    }

    public enum EOrientation
    {
        Portrait,
        Landscape
    }

    public enum EAlignment
    {
        Center,
        Left,
        Right
    }

    public enum EUserMargin
    {
        EUM_NONE,
        EUM_BORDERS,
        EUM_EXTRA_BORDERS
    }

    public enum EOutputColor
    {
        Color,
        Grayscale,
        Monochrome
    }

    public enum EQuality
    {
        Draft,
        Normal,
        High
    }

    public enum EReverse
    {
        Standard,
        Reverse
    }

    public enum EAutorotate
    {
        Off,
        On
    }

    public enum ERgbColorManagement
    {
        Off,
        sRGB,
        AdobeRGB
    }

    public enum EMediaType
    {
        eMBUndefined,
        eMBContinue,
        eMBPlatformDefault,
        eMBAutoSelect,
        eMBPlainpaper,
        eMBPlainPaper283C90gsm29,
        eMBPlainPaper283C90110gsm29,
        eMBPlainPaper283E220gsm29,
        eMBPlainPaperforRetail,
        eMBPlainPaper2870gsm29,
        eMBPosterPlain,
        eMBPlainPaperforGraphics,
        eMBBrightWhiteBondPaper,
        eMBHPBrightWhiteInkjetPaper,
        eMBHPUniversalBondPaper,
        eMBHPPremiumBondPaper2C3inCore,
        eMBHP20lbBondwithColorPROTechnology,
        eMBPlainpaper28durableprintoutingrayscale29,
        eMBPlainPaper28CAD29,
        eMBPlainUncoatedFoamBoard,
        eMBPlainUncoatedCardstock,
        eMBCoatedPaper,
        eMBHPCoatedPaper,
        eMBHPUniversalCoatedPaper,
        eMBCoatedPaper28CAD29,
        eMBDigitalBlueprintPaper,
        eMBHeavyweightCoatedpaper,
        eMBHPHeavyweightCoatedpaper,
        eMBHPUniversalHeavyweightCoatedPaper,
        eMBSuperHeavyweightCoatedPaper,
        eMBHPSuperHeavyweightPlusMattePaper,
        eMBWaterBasedCoatedFoamBoard,
        eMBWaterBasedCoatedCardstock,
        eMBDigitalBlueprintPaper28highusage29,
        eMBColouredPaper,
        eMBRecycledBondPaper,
        eMBHPRecycledBondPaper,
        eMBRecycledPaper,
        eMBUnlinedCompressedBoard,
        eMBUnlinedCompressedCardstock,
        eMBHPSatinWrappingPaper,
        eMBPhotoGlossPaper,
        eMBHPPremiumInstantdryGlossPhotoPaper,
        eMBHPUniversalGlossPhotoPaper,
        eMBHPUniversalInstantdryGlossPhotoPaper,
        eMBHPEverydayInstantdryGlossPhotoPaper,
        eMBHPPremiumGlossPhotoPaper,
        eMBPhotoSemiGlossSatinPaper,
        eMBHPPremiumInstantdrySatinPhotoPaper,
        eMBHPProfessionalInstantdrySatinPhotoPaper,
        eMBHPUniversalSatinPhotoPaper,
        eMBHPUniversalInstantdrySatinPhotoPaper,
        eMBHPEverydayInstantdrySatinPhotoPaper,
        eMBHPPremiumSatinPhotoPaper,
        eMBPhotoMattePaper,
        eMBHPMattePhotoPaper,
        eMBHPPremiumMattePhotoPaper,
        eMBPhotoGlossPaper28moreink29,
        eMBPolypropyleneSatin,
        eMBPhotoGlossPaper28lessink29,
        eMBPhotoGlossSemiGlossSatinPaper,
        eMBPhotoGlsSGlsSatn2Bink,
        eMBPhotoGlsSGlsSatn2Dink,
        eMBProofingGlossPaper,
        eMBHPProfessionalHighglossContractProofingPaper,
        eMBProofingSemiGlossSatinPaper,
        eMBHPProfessionalSemiglossContractProofingPaper,
        eMBHPPremiumSemiglossProofingPaper,
        eMBProofingMattePaper,
        eMBHPMatteProofingPaper,
        eMBPhotoPearlPaper28moreink29,
        eMBPhotoPearlPaper28lessink29,
        eMBPhotoBarytePaper,
        eMBHPPhotoBarytePaper,
        eMBNaturalTracingPaper,
        eMBHPNaturalTracingPaper,
        eMBTranslucentBond,
        eMBHPTranslucentBondPaper,
        eMBVellumPaper,
        eMBGenericNaturalTracingPaper3C65gm2,
        eMBGenericNaturalTracingPaper3E65gm2,
        eMBNTPRubberResistant,
        eMBTechnicalMedia,
        eMBHPSpecialInkjetPaper,
        eMBTransparentClearFilm,
        eMBHPClearFilm,
        eMBClearFilmKOD,
        eMBMatteFilm,
        eMBHPMatteFilm,
        eMBHP4milDoubleMatteFilm,
        eMBHPDoubleMatteFilm,
        eMBBacklitMaterial,
        eMBHPPremiumVividColorBacklitFilm,
        eMBBacklitMaterial28moreink29,
        eMBHPBacklitPolyesterFilm,
        eMBCanvas,
        eMBHPProfessionalMatteCanvas,
        eMBHPCollectorSatinCanvas,
        eMBHPArtistMatteCanvas,
        eMBHPUniversalMatteCanvas,
        eMBHPRecycledSatinCanvas,
        eMBHPHahnemFChleSmoothFineArtPaper,
        eMBHPMatteLithorealisticPaper,
        eMBHPHahnemFChleTexturedFineArtPaper,
        eMBFineArtPaper,
        eMBThickFineArtPaper28250gm229,
        eMBCanvas28moreink29,
        eMBFineArtPearlPaper28moreink29,
        eMBFineArtPearlPaper28lessink29,
        eMBCanvas28lessink29,
        eMBFineArtPaper28lessink29,
        eMBFineArtPaper28moreink29,
        eMBTyvek,
        eMBHPDurableBannerwithDupontTyvek,
        eMBBannerwithDuPontTyvek,
        eMBMohawkwideformatinkjetDuPontTyvek,
        eMBIndoorBanner,
        eMBScrimBanner,
        eMBHPOpaqueScrim,
        eMBPolypropylene,
        eMBHPPremiumMattePolypropylene,
        eMBHPEverydayMattePolypropylene,
        eMBHPPolypropylene,
        eMBPET,
        eMBPolypropyleneMatte,
        eMBPolypropyleneGloss,
        eMBHPProductionMattePolypropylene2C3inCore,
        eMBHPDurableSemiglossDisplayFilm,
        eMBHPEverydayBlockoutDisplayFilm,
        eMBCling,
        eMBAdhesivePolypropyleneMatte,
        eMBHPEverydayAdhesiveMattePolypropylene,
        eMBAdhesivePaper,
        eMBAdhesiveVinyl,
        eMBHPUniversalAdhesiveVynil,
        eMBHPColorFastAdhesiveVynil,
        eMBAdhesivePolypropyleneGloss,
        eMBAdhesivePolypropylene,
        eMBHPEverydayAdhesiveGlossPolypropylene,
        eMBBluebackpaper,
        eMBPosterMattePaper,
        eMBHPPostermattesatinpaper,
        eMBPosterglossypaper,
        eMBHPPosterglossypaper,
        eMBPhotoSemiGloss,
        eMBHPProductionSGlsPosterPaper2C3inCore,
        eMBPostersatinpaper,
        eMBHPProductionSatinPosterPaper2C3inCore,
        eMBHPSatinPosterPaper2C3inCore
    }
}
