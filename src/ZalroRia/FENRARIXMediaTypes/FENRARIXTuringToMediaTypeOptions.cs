/*
 * Translates media-type values into option name strings through one static lookup table that is
 * built once, before the field is first used, and is then read by key. The entries for
 * eMBUndefined, eMBContinue and eMBPlatformDefault all map to string.Empty, so a caller gets the
 * same empty result for each and cannot tell them apart from it. Apart from those three, each
 * value repeats its member's name without the eMB prefix; for example, eMBCanvas gives "Canvas"
 * and eMBAutoSelect gives "AutoSelect". A value with no entry has no default: the indexer throws
 * KeyNotFoundException, while TryGetValue returns false.
 */
namespace ZalroRia.FENRARIXMediaTypes
{
    using System.Collections.Generic;
    using FENRARIXTuringMedias.FENRARIXTuringEnums;

    /// <summary>
    /// Being static, the class cannot be instantiated and holds no state beyond the table below,
    /// which callers reach through the class name. The table is built by a static field
    /// initializer. Any exception raised while it is built, such as one from a duplicate key,
    /// reaches the caller as a TypeInitializationException on first access. Every later access to
    /// the class throws again for the rest of the process.
    /// </summary>
    public static class FENRARIXTuringToMediaTypeOptions
    {
        /// <summary>
        /// The collection initializer calls Add once per entry, so listing the same key twice
        /// throws ArgumentException while the table is being built; each key may appear only once.
        /// Lookup goes through the key's hash, so the order and blank-line grouping of the entries
        /// have no effect on results, and a Dictionary's enumeration order is not part of its
        /// contract. readonly fixes only the field's reference. Add, Remove or the indexer can
        /// still change the shared contents, and every reader of the field sees such a change.
        /// </summary>
        public static readonly Dictionary<EMediaType, string> TuringToMediaTypeOptions =
            new Dictionary<EMediaType, string>()
            {
                { EMediaType.eMBUndefined, string.Empty },
                {EMediaType.eMBContinue, string.Empty },
                {EMediaType.eMBPlatformDefault, string.Empty },
                {EMediaType.eMBAutoSelect, "AutoSelect" },
                {EMediaType.eMBPlainpaper, "Plainpaper" },

                {EMediaType.eMBPlainPaper283C90gsm29, "PlainPaper283C90gsm29"  },
                {EMediaType.eMBPlainPaper283C90110gsm29, "PlainPaper283C90110gsm29"},
                {EMediaType.eMBPlainPaper283E220gsm29, "PlainPaper283E220gsm29" },
                {EMediaType.eMBPlainPaperforRetail, "PlainPaperforRetail"},
                {EMediaType.eMBPlainPaper2870gsm29, "PlainPaper2870gsm29" },
                {EMediaType.eMBPosterPlain, "PosterPlain" },
                {EMediaType.eMBPlainPaperforGraphics, "PlainPaperforGraphics"},
                {EMediaType.eMBBrightWhiteBondPaper, "BrightWhiteBondPaper" },
                {EMediaType.eMBHPBrightWhiteInkjetPaper, "HPBrightWhiteInkjetPaper" },
                {EMediaType.eMBHPUniversalBondPaper, "HPUniversalBondPaper" },
                {EMediaType.eMBHPPremiumBondPaper2C3inCore, "HPPremiumBondPaper2C3inCore" },
                {EMediaType.eMBHP20lbBondwithColorPROTechnology, "HP20lbBondwithColorPROTechnology" },
                {EMediaType.eMBPlainpaper28durableprintoutingrayscale29, "Plainpaper28durableprintoutingrayscale29" },

                {EMediaType.eMBPlainPaper28CAD29, "PlainPaper28CAD29" },
                {EMediaType.eMBPlainUncoatedFoamBoard, "PlainUncoatedFoamBoard" },
                {EMediaType.eMBPlainUncoatedCardstock, "PlainUncoatedCardstock" },

                {EMediaType.eMBCoatedPaper, "CoatedPaper" },
                {EMediaType.eMBHPCoatedPaper, "HPCoatedPaper" },
                {EMediaType.eMBHPUniversalCoatedPaper, "HPUniversalCoatedPaper" },
                {EMediaType.eMBCoatedPaper28CAD29, "CoatedPaper28CAD29" },
                {EMediaType.eMBDigitalBlueprintPaper, "DigitalBlueprintPaper" },

                {EMediaType.eMBHeavyweightCoatedpaper, "HeavyweightCoatedpaper" },
                {EMediaType.eMBHPHeavyweightCoatedpaper, "HPHeavyweightCoatedpaper" },
                {EMediaType.eMBHPUniversalHeavyweightCoatedPaper, "HPUniversalHeavyweightCoatedPaper" },

                {EMediaType.eMBSuperHeavyweightCoatedPaper, "SuperHeavyweightCoatedPaper" },
                {EMediaType.eMBHPSuperHeavyweightPlusMattePaper, "HPSuperHeavyweightPlusMattePaper" },
                {EMediaType.eMBWaterBasedCoatedFoamBoard, "WaterBasedCoatedFoamBoard" },
                {EMediaType.eMBWaterBasedCoatedCardstock, "WaterBasedCoatedCardstock" },
                {EMediaType.eMBDigitalBlueprintPaper28highusage29, "DigitalBlueprintPaper28highusage29" },
                {EMediaType.eMBColouredPaper, "ColouredPaper" },
                {EMediaType.eMBRecycledBondPaper, "RecycledBondPaper" },
                {EMediaType.eMBHPRecycledBondPaper, "HPRecycledBondPaper" },
                {EMediaType.eMBRecycledPaper, "RecycledPaper" },

                {EMediaType.eMBUnlinedCompressedBoard, "UnlinedCompressedBoard" },
                {EMediaType.eMBUnlinedCompressedCardstock, "UnlinedCompressedCardstock" },
                {EMediaType.eMBHPSatinWrappingPaper, "HPSatinWrappingPaper" },
                {EMediaType.eMBPhotoGlossPaper, "PhotoGlossPaper" },
                {EMediaType.eMBHPPremiumInstantdryGlossPhotoPaper, "HPPremiumInstantdryGlossPhotoPaper" },
                {EMediaType.eMBHPUniversalGlossPhotoPaper, "HPUniversalGlossPhotoPaper" },
                {EMediaType.eMBHPUniversalInstantdryGlossPhotoPaper, "HPUniversalInstantdryGlossPhotoPaper" },
                {EMediaType.eMBHPEverydayInstantdryGlossPhotoPaper, "HPEverydayInstantdryGlossPhotoPaper" },
                {EMediaType.eMBHPPremiumGlossPhotoPaper, "HPPremiumGlossPhotoPaper" },
                {EMediaType.eMBPhotoSemiGlossSatinPaper, "PhotoSemiGlossSatinPaper" },
                {EMediaType.eMBHPPremiumInstantdrySatinPhotoPaper, "HPPremiumInstantdrySatinPhotoPaper" },
                {EMediaType.eMBHPProfessionalInstantdrySatinPhotoPaper, "HPProfessionalInstantdrySatinPhotoPaper" },
                {EMediaType.eMBHPUniversalSatinPhotoPaper, "HPUniversalSatinPhotoPaper" },

                {EMediaType.eMBHPUniversalInstantdrySatinPhotoPaper, "HPUniversalInstantdrySatinPhotoPaper" },
                {EMediaType.eMBHPEverydayInstantdrySatinPhotoPaper, "HPEverydayInstantdrySatinPhotoPaper" },
                {EMediaType.eMBHPPremiumSatinPhotoPaper, "HPPremiumSatinPhotoPaper" },
                {EMediaType.eMBPhotoMattePaper, "PhotoMattePaper" },
                {EMediaType.eMBHPMattePhotoPaper, "HPMattePhotoPaper" },

                {EMediaType.eMBHPPremiumMattePhotoPaper, "HPPremiumMattePhotoPaper" },
                {EMediaType.eMBPhotoGlossPaper28moreink29, "PhotoGlossPaper28moreink29" },
                {EMediaType.eMBPolypropyleneSatin, "PolypropyleneSatin" },

                {EMediaType.eMBPhotoGlossPaper28lessink29, "PhotoGlossPaper28lessink29" },
                {EMediaType.eMBPhotoGlossSemiGlossSatinPaper, "PhotoGlossSemiGlossSatinPaper" },
                {EMediaType.eMBPhotoGlsSGlsSatn2Bink, "PhotoGlsSGlsSatn2Bink" },
                {EMediaType.eMBPhotoGlsSGlsSatn2Dink, "PhotoGlsSGlsSatn2Dink" },
                {EMediaType.eMBProofingGlossPaper, "ProofingGlossPaper" },
                {EMediaType.eMBHPProfessionalHighglossContractProofingPaper, "HPProfessionalHighglossContractProofingPaper" },
                {EMediaType.eMBProofingSemiGlossSatinPaper, "ProofingSemiGlossSatinPaper" },
                {EMediaType.eMBHPProfessionalSemiglossContractProofingPaper, "HPProfessionalSemiglossContractProofingPaper" },
                {EMediaType.eMBHPPremiumSemiglossProofingPaper, "HPPremiumSemiglossProofingPaper" },
                {EMediaType.eMBProofingMattePaper, "ProofingMattePaper" },
                {EMediaType.eMBHPMatteProofingPaper, "HPMatteProofingPaper" },
                {EMediaType.eMBPhotoPearlPaper28moreink29, "PhotoPearlPaper28moreink29" },
                {EMediaType.eMBPhotoPearlPaper28lessink29, "PhotoPearlPaper28lessink29" },
                {EMediaType.eMBPhotoBarytePaper, "PhotoBarytePaper" },
                {EMediaType.eMBHPPhotoBarytePaper, "HPPhotoBarytePaper" },
                {EMediaType.eMBNaturalTracingPaper, "NaturalTracingPaper" },
                {EMediaType.eMBHPNaturalTracingPaper, "HPNaturalTracingPaper" },
                {EMediaType.eMBTranslucentBond, "TranslucentBond" },
                {EMediaType.eMBHPTranslucentBondPaper, "HPTranslucentBondPaper" },
                {EMediaType.eMBVellumPaper, "VellumPaper" },
                {EMediaType.eMBGenericNaturalTracingPaper3C65gm2, "GenericNaturalTracingPaper3C65gm2" },
                {EMediaType.eMBGenericNaturalTracingPaper3E65gm2, "GenericNaturalTracingPaper3E65gm2" },
                {EMediaType.eMBNTPRubberResistant, "NTPRubberResistant" },
                {EMediaType.eMBTechnicalMedia, "TechnicalMedia" },
                {EMediaType.eMBHPSpecialInkjetPaper, "HPSpecialInkjetPaper" },
                {EMediaType.eMBTransparentClearFilm, "TransparentClearFilm" },
                {EMediaType.eMBHPClearFilm, "HPClearFilm" },
                {EMediaType.eMBClearFilmKOD, "ClearFilmKOD" },
                {EMediaType.eMBMatteFilm, "MatteFilm" },
                {EMediaType.eMBHPMatteFilm, "HPMatteFilm" },
                {EMediaType.eMBHP4milDoubleMatteFilm, "HP4milDoubleMatteFilm" },
                {EMediaType.eMBHPDoubleMatteFilm, "HPDoubleMatteFilm" },
                {EMediaType.eMBBacklitMaterial, "BacklitMaterial" },
                {EMediaType.eMBHPPremiumVividColorBacklitFilm, "HPPremiumVividColorBacklitFilm" },

                {EMediaType.eMBBacklitMaterial28moreink29, "BacklitMaterial28moreink29" },
                {EMediaType.eMBHPBacklitPolyesterFilm, "HPBacklitPolyesterFilm" },
                {EMediaType.eMBCanvas, "Canvas" },
                {EMediaType.eMBHPProfessionalMatteCanvas, "HPProfessionalMatteCanvas" },
                {EMediaType.eMBHPCollectorSatinCanvas, "HPCollectorSatinCanvas" },
                {EMediaType.eMBHPArtistMatteCanvas, "HPArtistMatteCanvas" },
                {EMediaType.eMBHPUniversalMatteCanvas, "HPUniversalMatteCanvas" },
                {EMediaType.eMBHPRecycledSatinCanvas, "HPRecycledSatinCanvas" },
                {EMediaType.eMBHPHahnemFChleSmoothFineArtPaper, "HPHahnemFChleSmoothFineArtPaper" },
                {EMediaType.eMBHPMatteLithorealisticPaper, "HPMatteLithorealisticPaper" },
                {EMediaType.eMBHPHahnemFChleTexturedFineArtPaper, "HPHahnemFChleTexturedFineArtPaper" },
                {EMediaType.eMBFineArtPaper, "FineArtPaper" },
                {EMediaType.eMBThickFineArtPaper28250gm229, "ThickFineArtPaper28250gm229" },
                {EMediaType.eMBCanvas28moreink29, "Canvas28moreink29" },
                {EMediaType.eMBFineArtPearlPaper28moreink29, "FineArtPearlPaper28moreink29" },
                {EMediaType.eMBFineArtPearlPaper28lessink29, "FineArtPearlPaper28lessink29" },

                {EMediaType.eMBCanvas28lessink29, "Canvas28lessink29" },
                {EMediaType.eMBFineArtPaper28lessink29, "FineArtPaper28lessink29" },
                {EMediaType.eMBFineArtPaper28moreink29, "FineArtPaper28moreink29" },
                {EMediaType.eMBTyvek, "Tyvek" },
                {EMediaType.eMBHPDurableBannerwithDupontTyvek, "HPDurableBannerwithDupontTyvek" },
                {EMediaType.eMBBannerwithDuPontTyvek, "BannerwithDuPontTyvek" },
                {EMediaType.eMBMohawkwideformatinkjetDuPontTyvek, "MohawkwideformatinkjetDuPontTyvek" },
                {EMediaType.eMBIndoorBanner, "IndoorBanner" },
                {EMediaType.eMBScrimBanner, "ScrimBanner" },
                {EMediaType.eMBHPOpaqueScrim, "HPOpaqueScrim" },
                {EMediaType.eMBPolypropylene, "Polypropylene" },
                {EMediaType.eMBHPPremiumMattePolypropylene, "HPPremiumMattePolypropylene" },
                {EMediaType.eMBHPEverydayMattePolypropylene, "HPEverydayMattePolypropylene" },
                {EMediaType.eMBHPPolypropylene, "HPPolypropylene" },
                {EMediaType.eMBPET, "PET" },
                {EMediaType.eMBPolypropyleneMatte, "PolypropyleneMatte" },
                {EMediaType.eMBPolypropyleneGloss, "PolypropyleneGloss" },
                {EMediaType.eMBHPProductionMattePolypropylene2C3inCore, "HPProductionMattePolypropylene2C3inCore" },
                {EMediaType.eMBHPDurableSemiglossDisplayFilm, "HPDurableSemiglossDisplayFilm" },
                {EMediaType.eMBHPEverydayBlockoutDisplayFilm, "HPEverydayBlockoutDisplayFilm" },

                {EMediaType.eMBCling, "Cling" },
                {EMediaType.eMBAdhesivePolypropyleneMatte, "AdhesivePolypropyleneMatte" },
                {EMediaType.eMBHPEverydayAdhesiveMattePolypropylene, "HPEverydayAdhesiveMattePolypropylene" },
                {EMediaType.eMBAdhesivePaper, "AdhesivePaper" },
                {EMediaType.eMBAdhesiveVinyl, "AdhesiveVinyl" },
                {EMediaType.eMBHPUniversalAdhesiveVynil, "HPUniversalAdhesiveVynil" },
                {EMediaType.eMBHPColorFastAdhesiveVynil, "HPColorFastAdhesiveVynil" },
                {EMediaType.eMBAdhesivePolypropyleneGloss, "AdhesivePolypropyleneGloss" },
                {EMediaType.eMBAdhesivePolypropylene, "AdhesivePolypropylene" },
                {EMediaType.eMBHPEverydayAdhesiveGlossPolypropylene, "HPEverydayAdhesiveGlossPolypropylene" },
                {EMediaType.eMBBluebackpaper, "Bluebackpaper" },
                {EMediaType.eMBPosterMattePaper, "PosterMattePaper" },
                {EMediaType.eMBHPPostermattesatinpaper, "HPPostermattesatinpaper" },
                {EMediaType.eMBPosterglossypaper, "Posterglossypaper" },
                {EMediaType.eMBHPPosterglossypaper, "HPPosterglossypaper" },
                {EMediaType.eMBPhotoSemiGloss, "PhotoSemiGloss" },
                {EMediaType.eMBHPProductionSGlsPosterPaper2C3inCore, "HPProductionSGlsPosterPaper2C3inCore" },
                {EMediaType.eMBPostersatinpaper, "Postersatinpaper" },
                {EMediaType.eMBHPProductionSatinPosterPaper2C3inCore, "HPProductionSatinPosterPaper2C3inCore" },
                {EMediaType.eMBHPSatinPosterPaper2C3inCore, "HPSatinPosterPaper2C3inCore" },

            };
    }
}
