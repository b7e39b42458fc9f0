using BepInEx;
using BepInEx.Logging;
using CardLoaderMod;
using Hammer;
using UnityEngine;
using DiskCardGame;
using System;

namespace Hammer
{
    /// <summary>
    /// BepInEx plugin whose Update polls the opponent's four board slots each frame and replaces
    /// any card not yet marked with a random card for the active scene.
    /// </summary>
    [BepInPlugin(PluginGuid, PluginName, PluginVersion)]
    public class Plugin : BaseUnityPlugin
    {
        private const string PluginGuid = "talmerel.inscryption.test";
        private const string PluginName = "test";
        private const string PluginVersion = "1.0.0";

        internal static ManualLogSource Log;

        /// <summary>
        /// Runs every frame; the scene checks are independent ifs, but scene names are distinct so
        /// at most one block acts per frame.
        /// </summary>
        void Update()
        {
            // Scene names must match exactly; any other scene leaves the board untouched.
            if (SceneLoader.ActiveSceneName == "Part1_Cabin")
            {
                // An empty slot is skipped, so only slots holding a card are considered.
                if (BoardManager.Instance.opponentSlots[0].Card == null) { } else
                {
                    // The description string doubles as the "already swapped" marker; without it
                    // the card would be replaced again on every frame.
                    if (BoardManager.Instance.opponentSlots[0].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        // The seed is milliseconds times seconds of the current UTC time, ranging
                        // 0 to 999 * 59 = 58941; at second 0 it is always 0, so every swap in that
                        // second draws from the same seed. The draw is limited to choosable Nature
                        // cards.
                        BoardManager.Instance.opponentSlots[0].Card.SetInfo(CardLoader.GetRandomChoosableCard(Mathf.CeilToInt(DateTime.UtcNow.Millisecond * DateTime.UtcNow.Second), CardTemple.Nature));
                        // Re-fetched after SetInfo so the marker is written onto the info the card
                        // now carries, not the one it was placed with.
                        var card = BoardManager.Instance.opponentSlots[0].Card.gameObject.GetComponent<PlayableCard>();
                        // Setting the marker must follow SetInfo; set earlier, the new info would
                        // arrive without it and be swapped again next frame.
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[1].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[1].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[1].Card.SetInfo(CardLoader.GetRandomChoosableCard(Mathf.CeilToInt(DateTime.UtcNow.Millisecond * DateTime.UtcNow.Second), CardTemple.Nature));
                        var card = BoardManager.Instance.opponentSlots[1].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[2].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[2].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[2].Card.SetInfo(CardLoader.GetRandomChoosableCard(Mathf.CeilToInt(DateTime.UtcNow.Millisecond * DateTime.UtcNow.Second), CardTemple.Nature));
                        var card = BoardManager.Instance.opponentSlots[2].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[3].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[3].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[3].Card.SetInfo(CardLoader.GetRandomChoosableCard(Mathf.CeilToInt(DateTime.UtcNow.Millisecond * DateTime.UtcNow.Second), CardTemple.Nature));
                        var card = BoardManager.Instance.opponentSlots[3].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }



            }



            // Same per-slot replacement as above, but drawing from the Tech pool.
            if (SceneLoader.ActiveSceneName == "Part3_Cabin")
            {
                if (BoardManager.Instance.opponentSlots[0].Card == null) { } else
                {
                    if (BoardManager.Instance.opponentSlots[0].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        // Same time-derived seed as the Nature branch; two slots filled in the
                        // same millisecond get the same seed.
                        BoardManager.Instance.opponentSlots[0].Card.SetInfo(CardLoader.GetRandomChoosableCard(Mathf.CeilToInt(DateTime.UtcNow.Millisecond * DateTime.UtcNow.Second), CardTemple.Tech));
                        var card = BoardManager.Instance.opponentSlots[0].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[1].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[1].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[1].Card.SetInfo(CardLoader.GetRandomChoosableCard(Mathf.CeilToInt(DateTime.UtcNow.Millisecond * DateTime.UtcNow.Second), CardTemple.Tech));
                        var card = BoardManager.Instance.opponentSlots[1].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[2].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[2].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[2].Card.SetInfo(CardLoader.GetRandomChoosableCard(Mathf.CeilToInt(DateTime.UtcNow.Millisecond * DateTime.UtcNow.Second), CardTemple.Tech));
                        var card = BoardManager.Instance.opponentSlots[2].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }
                if (BoardManager.Instance.opponentSlots[3].Card == null) { }
                else
                {
                    if (BoardManager.Instance.opponentSlots[3].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        BoardManager.Instance.opponentSlots[3].Card.SetInfo(CardLoader.GetRandomChoosableCard(Mathf.CeilToInt(DateTime.UtcNow.Millisecond * DateTime.UtcNow.Second), CardTemple.Tech));
                        var card = BoardManager.Instance.opponentSlots[3].Card.gameObject.GetComponent<PlayableCard>();
                        card.Info.description = "randomized";
                    }

                }



            }

            // This scene draws from the whole card pool without a seed or area filter.
            if (SceneLoader.ActiveSceneName == "GBC_CardBattle")
            {
                if (BoardManager.Instance.opponentSlots[0].Card == null) { } else
                {
                    if (BoardManager.Instance.opponentSlots[0].Card.gameObject.GetComponent<PlayableCard>().Info.description != "randomized")
                    {
                        // The marker is written onto the info returned here; if that info is
                        // shared with other cards, they would read as already swapped too.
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
        /// Captures the BepInEx logger for static access; Update itself never writes to it.
        /// </summary>
        void Awake()
        {
            // Assigned here because Logger is available once the plugin component has been
            // created.
            Log = Logger;
        }
    }
}
