/*
 * Tests how one plugin frame changes the opponent's board in each scene. Each test gets a new
 * plugin, two cards, and a board holding one shared info in slots 0, 2 and 3 with slot 1 empty. It
 * then runs frames and checks the slots' infos.
 */
using System.Linq;
using DiskCardGame;
using Hammer;
using UnityEngine;
using Xunit;

namespace Tests
{
    // The plugin reads static game state, so every test stays in this one class and runs in turn.
    public class PluginTests
    {
        /// <summary>
        /// Field initializers run first, so the plugin's Awake runs before the constructor resets
        /// the card list and board.
        /// </summary>
        private readonly Plugin plugin = new GameObject().AddComponent<Plugin>();
        /// <summary>
        /// Sharing one instance lets Same and NotSame tell untouched cards from swapped ones.
        /// </summary>
        private readonly CardInfo placed = new CardInfo { name = "Placed" };

        public PluginTests()
        {
            CardLoader.AllData.Clear();
            CardLoader.AllData.Add(new CardInfo { name = "Fox", temple = CardTemple.Nature });
            CardLoader.AllData.Add(new CardInfo { name = "Sentry", temple = CardTemple.Tech });
            BoardManager.Instance = new BoardManager();
            foreach (var slot in new[] { 0, 2, 3 })
            {
                var card = new GameObject().AddComponent<PlayableCard>();
                card.SetInfo(placed);
                BoardManager.Instance.opponentSlots[slot].Card = card;
            }
        }

        /// <summary>
        /// Returns each slot's info in slot order, with null for an empty slot.
        /// </summary>
        private CardInfo[] Frame()
        {
            plugin.gameObject.SendMessage("Update");
            return BoardManager.Instance.opponentSlots.Select(slot => slot.Card?.Info).ToArray();
        }

        [Fact]
        public void LoadingNamesTheLogAfterTheAttribute()
        {
            Assert.Equal("test", Plugin.Log.SourceName);
        }

        [Theory]
        [InlineData("Part1_Cabin", "Fox")]
        [InlineData("Part3_Cabin", "Sentry")]
        [InlineData("GBC_CardBattle", null)]
        public void SceneSwapsEachCardOnceFromItsPool(string scene, string pool)
        {
            SceneLoader.ActiveSceneName = scene;
            var first = Frame();
            Assert.Null(first[1]);
            foreach (var info in first.Where(info => info != null))
            {
                Assert.NotSame(placed, info);
                Assert.Equal("randomized", info.description);
                // With no pool given, a card from either temple passes.
                Assert.Contains(info.name, pool == null ? new[] { "Fox", "Sentry" } : new[] { pool });
            }
            // Array elements compare by reference, so a second frame must leave every card as it
            // was.
            Assert.Equal(first, Frame());
        }

        [Fact]
        public void OtherSceneLeavesTheBoardUntouched()
        {
            // Lowercase scene name, which the test expects to match no scene.
            SceneLoader.ActiveSceneName = "part1_cabin";
            Assert.All(Frame().Where(info => info != null), info => Assert.Same(placed, info));
            Assert.Null(placed.description);
        }
    }
}
