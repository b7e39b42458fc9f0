/*
 * A BepInEx plugin that, every Unity frame, replaces each card in the first four opponent board
 * slots with a random card and tags it so it is replaced only once. Update reads the active scene
 * name and picks the source: a seeded CardTemple.Nature draw in Part1_Cabin, a seeded
 * CardTemple.Tech draw in Part3_Cabin, and GetPureRandomCard in GBC_CardBattle. The tag is the
 * string "randomized" written into the card's Info.description after the swap, and checking it is
 * the only state carried from one frame to the next. Awake runs first and stores the logger in the
 * static Log.
 */
using BepInEx;
using BepInEx.Logging;
using DiskCardGame;

namespace Hammer
{
    /// <summary>
    /// BepInEx reads this attribute to load the class; its values come from the private constants
    /// below.
    /// </summary>
    [BepInPlugin(PluginGuid, PluginName, PluginVersion)]
    public class Plugin : BaseUnityPlugin
    {
        /// <summary>
        /// BepInEx tells plugins apart by this GUID, so changing it makes the loader treat this as
        /// a different plugin.
        /// </summary>
        private const string PluginGuid = "talmerel.inscryption.test";
        private const string PluginName = "test";
        private const string PluginVersion = "1.0.0";

        /// <summary>
        /// Static so code without an instance can log through Plugin.Log; it stays null until Awake
        /// runs.
        /// </summary>
        internal static ManualLogSource Log;

        // One source for every swap, so cards swapped in the same frame draw different seeds.
        private static readonly System.Random Seeds = new System.Random();

        /// <summary>
        /// Unity calls Update once per frame, so this check runs continuously: a card placed on the
        /// board is swapped on the next pass, and only the tag check stops an already swapped card
        /// from being swapped again every frame. The fixed indexes 0 to 3 expect at least four
        /// opponent slots.
        /// </summary>
        void Update()
        {
            // Exact, case-sensitive match on the scene name; in any other scene Update does
            // nothing.
            if (SceneLoader.ActiveSceneName == "Part1_Cabin")
            {
                // The empty if body skips an empty slot, so only occupied slots reach the swap.
                if (BoardManager.Instance.opponentSlots[0].Card == null) { } else
                {
                    // Any card whose description is not exactly "randomized" counts as untouched,
                    // whatever else its description says; a card that arrives already carrying
                    // that exact description is never swapped.
                    if (BoardManager.Instance.opponentSlots[0].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        // Each swap takes a new seed from Seeds. The draw is limited to choosable
                        // Nature cards.
                        BoardManager.Instance.opponentSlots[0].Card.SetInfo(CardLoader.GetRandomChoosableCard(Seeds.Next(), CardTemple.Nature));
                        // Info is read again after SetInfo so the tag goes on the info now on the
                        // card; tagging before the swap would mark the info being replaced, and
                        // the slot would be swapped again next frame.
                        var card = BoardManager.Instance.opponentSlots[0].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                // Slots 1 to 3 repeat the slot 0 steps; a change to one slot's logic has to be
                // copied into each of the twelve blocks across the three scenes.
                if (BoardManager.Instance.opponentSlots[1].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[1].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[1].Card.SetInfo(CardLoader.GetRandomChoosableCard(Seeds.Next(), CardTemple.Nature));
                        var card = BoardManager.Instance.opponentSlots[1].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[2].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[2].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[2].Card.SetInfo(CardLoader.GetRandomChoosableCard(Seeds.Next(), CardTemple.Nature));
                        var card = BoardManager.Instance.opponentSlots[2].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[3].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[3].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[3].Card.SetInfo(CardLoader.GetRandomChoosableCard(Seeds.Next(), CardTemple.Nature));
                        var card = BoardManager.Instance.opponentSlots[3].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }



            }



            // Same steps as the Part1_Cabin block, drawing from CardTemple.Tech instead of
            // CardTemple.Nature.
            if (SceneLoader.ActiveSceneName == "Part3_Cabin")
            {
                if (BoardManager.Instance.opponentSlots[0].Card == null) { } else
                {
                    if (BoardManager.Instance.opponentSlots[0].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        // Seeded from Seeds, as in the Nature branch.
                        BoardManager.Instance.opponentSlots[0].Card.SetInfo(CardLoader.GetRandomChoosableCard(Seeds.Next(), CardTemple.Tech));
                        var card = BoardManager.Instance.opponentSlots[0].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[1].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[1].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[1].Card.SetInfo(CardLoader.GetRandomChoosableCard(Seeds.Next(), CardTemple.Tech));
                        var card = BoardManager.Instance.opponentSlots[1].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[2].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[2].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[2].Card.SetInfo(CardLoader.GetRandomChoosableCard(Seeds.Next(), CardTemple.Tech));
                        var card = BoardManager.Instance.opponentSlots[2].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[3].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[3].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[3].Card.SetInfo(CardLoader.GetRandomChoosableCard(Seeds.Next(), CardTemple.Tech));
                        var card = BoardManager.Instance.opponentSlots[3].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }



            }

            // This scene draws with GetPureRandomCard, which takes no seed and no CardTemple, so
            // Seeds is not used here.
            if (SceneLoader.ActiveSceneName == "GBC_CardBattle")
            {
                if (BoardManager.Instance.opponentSlots[0].Card == null) { } else
                {
                    if (BoardManager.Instance.opponentSlots[0].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[0].Card.SetInfo(CardLoader.GetPureRandomCard());
                        var card = BoardManager.Instance.opponentSlots[0].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[1].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[1].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[1].Card.SetInfo(CardLoader.GetPureRandomCard());
                        var card = BoardManager.Instance.opponentSlots[1].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[2].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[2].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[2].Card.SetInfo(CardLoader.GetPureRandomCard());
                        var card = BoardManager.Instance.opponentSlots[2].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                // Last slot checked; indexes above 3 are never looked at in any scene.
                if (BoardManager.Instance.opponentSlots[3].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[3].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[3].Card.SetInfo(CardLoader.GetPureRandomCard());
                        var card = BoardManager.Instance.opponentSlots[3].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
            }
        }
        /// <summary>
        /// Unity runs Awake before the first Update, so Log is set before any per-frame code;
        /// Logger is the log source BepInEx gives each BaseUnityPlugin.
        /// </summary>
        void Awake()
        {
            Log = Logger;
        }
    }
}
