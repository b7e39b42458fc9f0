// Plain stand-in for the game's types that the plugin and its start use; not the game. It holds no
// card data: the game's card list is filled by the host (here the start or a test).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DiskCardGame
{
    public enum CardTemple
    {
        Nature,
        Tech,
    }

    public class CardInfo
    {
        public string name;
        public CardTemple temple;
        public string description;

        internal CardInfo Copy() => (CardInfo)MemberwiseClone();
    }

    public class Card : MonoBehaviour
    {
        public CardInfo Info { get; private set; }

        public void SetInfo(CardInfo info) => Info = info;
    }

    public class PlayableCard : Card
    {
    }

    public class CardSlot
    {
        public PlayableCard Card { get; set; }
    }

    public class BoardManager
    {
        public static BoardManager Instance { get; set; }

        public List<CardSlot> opponentSlots = Enumerable.Range(0, 4).Select(_ => new CardSlot()).ToList();
    }

    public static class SceneLoader
    {
        public static string ActiveSceneName { get; set; }
    }

    public static class CardLoader
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>The game's cards, as the host loads them.</summary>
        public static List<CardInfo> AllData { get; } = new List<CardInfo>();

        /// <summary>Draws, with the seed, a fresh copy of one of the game's cards of the temple.</summary>
        public static CardInfo GetRandomChoosableCard(int randomSeed, CardTemple temple)
        {
            var pool = AllData.FindAll(card => card.temple == temple);
            return pool[new System.Random(randomSeed).Next(pool.Count)].Copy();
        }

        /// <summary>Draws, unseeded, a fresh copy of one of all the game's cards.</summary>
        public static CardInfo GetPureRandomCard() => AllData[random.Next(AllData.Count)].Copy();
    }
}
