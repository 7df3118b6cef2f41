// The start: one level of the game, played from lines typed on standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Building the level loads Scene1 and builds its objects at once, so the first state line can be
// printed before any input is read.
var level = new Level();
Console.WriteLine(State());
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A line such as "enter Interrupteur J2Scientifique" is played only when both objects exist
    // and the second has a collider, since Enter and Exit pass that collider to the target's
    // trigger methods.
    if (words.Length == 3 && (words[0] == "enter" || words[0] == "exit") && level[words[1]] != null && level[words[2]]?.GetComponent<Collider2D>() != null)
        (words[0] == "enter" ? (Action<string, string>)level.Enter : level.Exit)(words[1], words[2]);
    else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) && seconds >= 0)
        MonoBehaviour.PassTime(seconds);
    else if (words.All(Enum.GetNames<KeyCode>().Contains))
        level.Frame(words.Select(Enum.Parse<KeyCode>).ToArray());
    else
    {
        // An unread line prints no state, so each state line answers one played line.
        Console.Error.WriteLine("cannot read: " + line);
        continue;
    }
    Console.WriteLine(State());
}

string State()
{
    string Player(string name) => $"{name} {level[name].GetComponent<Rigidbody2D>().velocity} {level[name].GetComponent<Animator>().state ?? "-"}";
    string Shown(string name) => name + (level[name].activeSelf ? " shown" : " hidden");
    string Sprite(string name) => $"{name}={level[name].GetComponent<SpriteRenderer>().sprite.name}";
    string Switch(string name) => $"{Sprite(name)}/{level[name].GetComponent<AudioSource>().played?.name ?? "-"}";
    // Each door and player pair whose collision is ignored, in either order, is listed; "-" stands
    // for none.
    var through = from door in new[] { "PorteSci", "PorteAme", "GrossePorte", "PorteJ1Ame", "PorteJ2Sci" }
                  from player in new[] { "J1Ame", "J2Scientifique" }
                  where Physics2D.GetIgnoreCollision(level[door].GetComponent<Collider2D>(), level[player].GetComponent<Collider2D>())
                  select $"{door}>{player}";
    return string.Join(" | ", Player("J1Ame"), Player("J2Scientifique"), SceneManager.GetActiveScene().name,
        Shown("VictSci"), Shown("VictAme"), $"{Sprite("PorteSci")} {Sprite("PorteAme")} {Sprite("GrossePorte")}",
        $"{Switch("Interrupteur")} {Switch("InterrupteurGrossePorte")}", "through: " + string.Join(" ", through.DefaultIfEmpty("-")));
}
