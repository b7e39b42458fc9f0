// Does the host's part to start the plugin: the game loads its cards, the loader creates the
// plugin, and the engine runs two frames on the board given as arguments.
// Usage: Example SCENE SLOT1 SLOT2 SLOT3 SLOT4   (a card name per slot, - for an empty slot)
using System;
using DiskCardGame;
using Hammer;
using UnityEngine;

foreach (var (name, temple) in new[] { ("Fox", CardTemple.Nature), ("Hare", CardTemple.Nature), ("Owl", CardTemple.Nature), ("Automaton", CardTemple.Tech), ("Sentry", CardTemple.Tech), ("Shieldbot", CardTemple.Tech) })
    CardLoader.AllData.Add(new CardInfo { name = name, temple = temple });

var plugin = new GameObject().AddComponent<Plugin>();

SceneLoader.ActiveSceneName = args[0];
BoardManager.Instance = new BoardManager();
for (var i = 0; i < 4; i++)
{
    if (args[i + 1] == "-") continue;
    var card = new GameObject().AddComponent<PlayableCard>();
    card.SetInfo(CardLoader.AllData.Find(info => info.name == args[i + 1]) ?? new CardInfo { name = args[i + 1] });
    BoardManager.Instance.opponentSlots[i].Card = card;
}

for (var frame = 1; frame <= 2; frame++)
{
    plugin.gameObject.SendMessage("Update");
    Console.WriteLine($"Frame {frame} in {SceneLoader.ActiveSceneName}:");
    for (var i = 0; i < 4; i++)
    {
        var info = BoardManager.Instance.opponentSlots[i].Card?.Info;
        Console.WriteLine(info == null ? $"  slot {i}: empty" : $"  slot {i}: {info.name} ({info.temple}) \"{info.description}\"");
    }
}
