/*
 * Plays the game's jobs end to end under xUnit: each test makes a Player, drives it with
 * newline-separated commands through Do (wait, screen, objects, click, point, mouse, key, press,
 * turn, scroll) and checks substrings of the text those commands return. Menu and City bring a
 * player to the menu or into a city, Tool picks a bar tool by its index and On points at tiles
 * with it. Screen, Objects and Model read the drawn interface, the object listing and the model on
 * one tile. Game exposes the running mainGame, so tests set its totals before acting and read them
 * afterwards. A later run sees an earlier one's save by passing that player's Prefs to a new
 * Player after Quit.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, played through the host from where a player starts.</summary>
public class JobTests
{
    /// <summary>
    /// Keeps the lines that start with "sound: ", cuts that 7-character prefix and joins the clip
    /// names in order, so sound: okSom followed by sound: cancelSom gives okSom,cancelSom; output
    /// with no sound lines gives an empty result.
    /// </summary>
    static string Sounds(string output) =>
        string.Join(",", output.Split('\n').Where(l => l.StartsWith("sound: ")).Select(l => l.Substring(7).Trim()));

    /// <summary>
    /// Reads the number after "heading " with the invariant culture, so a line ending "heading 90
    /// material=casa3" gives 90; a line without a heading leaves the group empty, and float.Parse
    /// throws.
    /// </summary>
    static float Heading(string line) =>
        float.Parse(Regex.Match(line, @"heading ([\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);

    /// <summary>
    /// The gold total as drawn, with a space before the amount inside the quotes: Money(4980) gives
    /// " 4980" image=textIconGold.
    /// </summary>
    static string Money(int amount) => $"\" {amount}\" image=textIconGold";

    /// <summary>
    /// The waits add up, so the screens are taken after 30, 80, 120, 240 and 300: the alpha runs 0,
    /// 0.5 and 1, holds at 1 and is back at 0; the menu is still absent at 400 and drawn by 420.
    /// </summary>
    [Fact]
    public void Splash_fades_the_logo_in_holds_it_fades_it_out_then_opens_the_menu()
    {
        using var p = new Player();
        Assert.Contains("image=logo alpha=0.00", p.Do("wait 30\nscreen"));
        Assert.Contains("image=logo alpha=0.50", p.Do("wait 50\nscreen"));
        Assert.Contains("image=logo alpha=1.00", p.Do("wait 40\nscreen"));
        Assert.Contains("image=logo alpha=1.00", p.Do("wait 120\nscreen"));
        Assert.Contains("image=logo alpha=0.00", p.Do("wait 60\nscreen"));
        Assert.DoesNotContain("CITY FILE 1", p.Do("wait 100\nscreen"));
        Assert.Contains("Button 515,590,200,50 \"CITY FILE 1\"", p.Do("wait 20\nscreen"));
    }

    [Fact]
    public void Menu_city_file_shows_loading_then_opens_a_new_city_with_5000_money()
    {
        using var p = new Player();
        // The point 615,615 lies inside the CITY FILE 1 button at 515,590 sized 200x50, which
        // spans x 515–715 and y 590–640.
        string loading = p.Menu().Do("click 615 615\nscreen");
        Assert.Contains("DrawTexture 0,0,1280,720 image=fadeBlack", loading);
        Assert.Contains("\"Loading...\"", loading);
        Assert.Contains(Money(5000), p.Do("wait 1\nscreen"));
        Assert.Equal(1, GameObject.Find("fileSelection").GetComponent<escolhaFile>().fileEscolhido);
        // Once the selector clone is taken out of the listing, no other clone may remain, so the
        // new city starts with nothing built.
        Assert.DoesNotContain("(Clone) at", p.Objects.Replace("Selecionador(Clone)", ""));
    }

    [Fact]
    public void Menu_trash_asks_first_then_no_keeps_the_save_and_yes_makes_the_slot_start_new()
    {
        using var first = new Player();
        // 45,675 is the save click: it plays dataSom in the sound test and keeps the city in the
        // save test; one 10-gold path leaves 4990.
        first.City().On((4, 4)).Do("click 45 675");
        first.Quit();

        var kept = new Player(first.Prefs);
        // 740,615 opens the delete question, 560,415 answers no and 720,415 answers yes.
        Assert.Contains("\"Delete this save file?\"", kept.Menu().Do("click 740 615\nscreen"));
        Assert.DoesNotContain("Delete this save file?", kept.Do("click 560 415\nscreen"));
        Assert.Contains(Money(4990), kept.Do("click 615 615\nwait 1\nscreen"));
        kept.Quit();

        var deleted = new Player(first.Prefs);
        deleted.Menu().Do("click 740 615\nclick 720 415");
        // Yes wipes the slot, so the gold is back at 5000 and the path on (4,4) is gone.
        Assert.Contains(Money(5000), deleted.Do("click 615 615\nwait 1\nscreen"));
        Assert.Null(deleted.Model(4, 4));
    }

    [Fact]
    public void Menu_tutorial_turns_its_five_pages_with_next_and_back_clamped_and_done_closes_it()
    {
        using var p = new Player();
        string first = p.Menu().Do("click 1195 685\nscreen");
        Assert.Contains("\"Page 1/5\"", first);
        Assert.Contains("image=tutoCasa", first);
        Assert.DoesNotContain("CITY FILE 1", first);
        // Back at 500,475 does nothing on page 1; five clicks on next at 780,475 stop at page 5,
        // and done at 640,475 brings the menu back.
        Assert.Contains("\"Page 1/5\"", p.Do("click 500 475\nscreen"));
        string last = p.Do("click 780 475\nclick 780 475\nclick 780 475\nclick 780 475\nclick 780 475\nscreen");
        Assert.Contains("\"Page 5/5\"", last);
        Assert.Contains("\"Mouse wheel to zoom\"", last);
        Assert.Single(last.Split('\n'), l => l.Contains("style=boxImage"));
        string back = p.Do("click 500 475\nscreen");
        Assert.Contains("\"Page 4/5\"", back);
        Assert.Contains("image=tutoUsina", back);
        string done = p.Do("click 640 475\nscreen");
        Assert.Contains("\"CITY FILE 1\"", done);
        Assert.DoesNotContain("Page", done);
    }

    [Fact]
    public void Sound_starts_muted_the_mute_buttons_switch_it_and_each_event_plays_its_clip_once()
    {
        using var p = new Player();
        // Opening the tutorial is silent because sound starts muted.
        Assert.Equal("", Sounds(p.Menu().Do("click 1195 685\nwait 2")));
        // Done followed by the menu's mute button at 35,685 yields a single okSom, so only one of
        // the two clicks is heard.
        Assert.Equal("okSom", Sounds(p.Do("click 640 475\nclick 35 685\nwait 2")));
        Assert.Equal("okSom", Sounds(p.Do("click 615 615\nwait 2")));
        // Path is selected at first, so clicking on (4,4) builds a path.
        Assert.Equal("buildSom", Sounds(p.Do("point 4 4\nclick\nwait 2")));
        // Opening statistics at 15,675 plays okSom, and closing them with ok at 645,400 plays
        // cancelSom.
        Assert.Equal("okSom,cancelSom", Sounds(p.Do("click 15 675\nwait 1\nclick 645 400\nwait 1")));
        Assert.Equal("dataSom", Sounds(p.Do("click 45 675\nwait 2")));
        // The pointer rests at 640,30 on the tool bar through 610 waits, which is long enough for
        // the house to raise its coin; pointing at (5,4) then collects it.
        p.Tool(1).On((5, 4)).Do("mouse 640 30\nwait 610");
        Assert.Equal("catchSom", Sounds(p.Do("point 5 4\nwait 2")));
        // 45,705 mutes sound in the city, and the model check that follows proves that the silent
        // click still built a house.
        Assert.Equal("", Sounds(p.Do("click 45 705\nwait 1\npoint 4 5\nclick\nwait 2")));
        Assert.StartsWith("Casas/", p.Model(4, 5));
    }

    [Fact]
    public void Camera_pans_with_keys_and_arrows_within_its_bounds_turns_with_the_light_and_zooms_within_limits()
    {
        using var p = new Player();
        p.City();
        Assert.Contains("pai at (8.37, 10, 8.37) heading 45", p.Do("key W 60\nobjects"));
        // The rig pai moves x and z together, and holding S for 600 ends at the lower bound of -8
        // on both axes.
        Assert.Contains("pai at (-8, 10, -8) heading 45", p.Do("key S 600\nobjects"));
        // Six presses of the arrow at 1250,670 bring it 1.24 back in from -8.
        Assert.Contains("pai at (-6.76, 10, -6.76)", p.Do("press 1250 670 6\nobjects"));
        string turned = p.Do("turn 3\nobjects");
        // The rig and the light turn together, so the light stays 30 degrees ahead (75 and 105,
        // then 70 and 100 after five presses at 1230,670).
        Assert.Contains("pai at (-6.76, 10, -6.76) heading 75", turned);
        Assert.Contains("Directional Light at (0, 0, 0) heading 105", turned);
        string back = p.Do("press 1230 670 5\nobjects");
        Assert.Contains("pai at (-6.76, 10, -6.76) heading 70", back);
        Assert.Contains("Directional Light at (0, 0, 0) heading 100", back);
        // Scrolling 5 sets the camera size to 1.4 and scrolling -5 sets it to 7; ten presses at
        // 1270,710 then take 0.8 off, leaving 6.2.
        Assert.Contains("Main Camera at (-6.76, 10, -6.76) heading 70 size=1.4", p.Do("scroll 5\nobjects"));
        Assert.Contains("size=7", p.Do("scroll -5\nobjects"));
        Assert.Contains("size=6.2", p.Do("press 1270 710 10\nobjects"));
    }

    [Fact]
    public void Choosing_shows_the_eleven_tools_the_picker_with_its_preview_and_the_pointer_labels()
    {
        using var p = new Player();
        p.City();
        // The bar's order matches Tool's index, from Path 0 to Information 10 (House 1, Power 4,
        // Farm 7, Demolish 8, Rotate 9); the asterisk marks the tool that is selected.
        Assert.Contains("[Path*|House|Shop|Industry|Power|Nature|Services|Farm|Demolish|Rotate|Information]", p.Screen);
        string small = p.Do("click 400 30\nwait 1\nscreen");
        // Clicking House at 400,30 opens a three-cell 180x60 picker with the first cell chosen,
        // along with its preview, name and gold, brick and special prices.
        Assert.Contains("SelectionGrid 0,0,180,60 [1*|2|3]", small);
        Assert.Contains("image=RenderImages/casinhaRender", small);
        Assert.Contains("\"Small House\" style=boxImage", small);
        Assert.Contains("\" 500\" image=textIconGold tip=\"Gold price\"", small);
        Assert.Contains("\" 0\" image=textIconTijolo", small);
        Assert.Contains("\" 10\" image=textIconSpecial", small);
        // 150,30 falls in the third 60-wide cell (120–180), so Big House is chosen.
        string big = p.Do("click 150 30\nwait 1\nscreen");
        Assert.Contains("[1|2|3*]", big);
        Assert.Contains("image=RenderImages/casonaRender", big);
        Assert.Contains("\"Big House\" style=boxImage", big);
        Assert.Contains("\" 57000\" image=textIconGold", big);
        Assert.Contains("\" 350\" image=textIconTijolo", big);
        Assert.Contains("\" 100\" image=textIconSpecial", big);
        Assert.Contains(",150,80 \"Population\"", p.Do("mouse 700 420\nscreen"));
        // 1250,30 closes the picker with House still selected, and the 150x80 pointer label then
        // names Big House.
        string chosen = p.Do("click 1250 30\nmouse 640 360\nscreen");
        Assert.DoesNotContain("style=dialogBox", chosen);
        Assert.Contains("|House*|", chosen);
        Assert.Contains(",150,80 \"Big House\"", chosen);
        Assert.Contains(",150,80 \"Shop\"", p.Do("mouse 460 30\nscreen"));
    }

    [Fact]
    public void Building_puts_a_path_and_a_house_on_the_tiles_pointed_at_and_charges_their_price()
    {
        using var p = new Player();
        p.City().On((4, 4), (4, 5));
        // Two joined paths both use ruaU, turned 90 and 270, and at 10 gold each they leave 4980.
        Assert.StartsWith("Ruas/ruaU(Clone) at (4, 0, 4) heading 90", p.Model(4, 4));
        Assert.StartsWith("Ruas/ruaU(Clone) at (4, 0, 5) heading 270", p.Model(4, 5));
        Assert.Contains(Money(4980), p.Screen);
        p.Tool(1).On((5, 4));
        // The house picks one of five models and a material, smoke rises at height 0.2, and its
        // price of 500 leaves 4480.
        Assert.Matches(@"^Casas/Casinha[1-5]\(Clone\) at \(5, 0, 4\) heading 0 material=casa\d+", p.Model(5, 4));
        Assert.Contains("Fumaca(Clone) at (5, 0.2, 4)", p.Objects);
        Assert.Contains(Money(4480), p.Screen);
        // Neither (8,8) nor the occupied (5,4) gets a house, and no gold is charged.
        p.On((8, 8), (5, 4));
        Assert.Null(p.Model(8, 8));
        Assert.Contains(Money(4480), p.Do("wait 1\nscreen"));
    }

    [Fact]
    public void Demolish_empties_the_tile_and_reshapes_the_paths_around_it()
    {
        using var p = new Player();
        p.City().On((4, 4), (4, 5), (4, 6));
        Assert.StartsWith("Ruas/ruaReta(Clone) at (4, 0, 5) heading 90", p.Model(4, 5));
        p.Tool(8).On((4, 5));
        Assert.Null(p.Model(4, 5));
        // Once the middle path is gone, the ends have no joined neighbour and become ruaDefault;
        // demolishing costs nothing, so three paths leave 4970.
        Assert.StartsWith("Ruas/ruaDefault(Clone) at (4, 0, 4)", p.Model(4, 4));
        Assert.StartsWith("Ruas/ruaDefault(Clone) at (4, 0, 6)", p.Model(4, 6));
        Assert.Contains("Fumaca(Clone) at (4, 0, 5)", p.Objects);
        Assert.Contains(Money(4970), p.Screen);
    }

    [Fact]
    public void Rotate_turns_a_building_a_quarter_each_click_animated()
    {
        using var p = new Player();
        p.City().On((4, 4)).Tool(1).On((5, 4));
        Assert.Equal(0, Heading(p.Model(5, 4)));
        p.Tool(9).On((5, 4)).Do("wait 2");
        // Two waits after the click the house is part way between 0 and 90 degrees, and 60 waits
        // later it has settled at 90.
        Assert.InRange(Heading(p.Model(5, 4)), 1, 89);
        p.Do("wait 60");
        Assert.Equal(90, Heading(p.Model(5, 4)));
        p.On((5, 4)).Do("wait 60");
        Assert.Equal(180, Heading(p.Model(5, 4)));
    }

    [Fact]
    public void Information_shows_the_dialog_of_each_kind_of_building()
    {
        using var p = new Player();
        p.City();
        // Gold and bricks are raised so every building is affordable; paths fill row 4 from x 1 to
        // 7, and each building sits on row 5 beside one of them.
        p.Game._dinheiro = 100000;
        p.Game._tijolos = 1000;
        p.On((1, 4), (2, 4), (3, 4), (4, 4), (5, 4), (6, 4), (7, 4));
        p.Tool(1).On((1, 5)).Tool(2).On((2, 5)).Tool(7).On((3, 5)).Tool(4).On((4, 5)).Tool(3).On((5, 5)).Tool(6).On((6, 5));
        p.Tool(10);
        // Info points with the Information tool, checks that the ok button at 620,375 is drawn,
        // closes the dialog with a click at 645,400 inside that button and returns the screen
        // taken while it was open.
        string Info(int x, int z)
        {
            string shown = p.On((x, z)).Screen;
            Assert.Contains("Button 620,375,50,50 \"ok\"", shown);
            p.Do("click 645 400");
            return shown;
        }
        // Tools 1, 2, 7, 4, 3 and 6 placed a house, shop, farm, power, industry and services
        // building on x 1 to 6.
        string house = Info(1, 5);
        Assert.Contains("\" 10\" image=textIconPopulacao tip=\"Population\"", house);
        Assert.Contains("\" Very sad\" image=textIconFelicidade tip=\"Happiness\"", house);
        string shop = Info(2, 5);
        Assert.Contains("\" 0\" image=textIconEstoque tip=\"Goods\"", shop);
        Assert.DoesNotContain("Label 555,340", shop);
        string farm = Info(3, 5);
        Assert.Contains("\" 150\" image=textIconEstoque tip=\"Units producing\"", farm);
        Assert.Matches("\" \\d+seconds\" image=textIconTempo tip=\"Next harvest\"", farm);
        Assert.Matches("Label 555,300,170,30 \" \\d+seconds\" image=textIconTempo tip=\"Next harvest\"", Info(4, 5));
        Assert.Matches("Label 555,300,170,30 \" \\d+seconds\" image=textIconTempo tip=\"Next harvest\"", Info(5, 5));
        Assert.Contains("\" 150\" image=textIconEstoque tip=\"Services to offer\"", Info(6, 5));
        Assert.DoesNotContain("style=dialogBox", p.Screen);
    }

    [Fact]
    public void Production_raises_a_coin_bolt_food_and_brick_after_10_seconds_and_pointing_collects_them()
    {
        using var p = new Player();
        p.City();
        p.Game._dinheiro = 20000;
        p.Game._tijolos = 100;
        p.On((4, 4)).Tool(1).On((5, 4)).Tool(4).On((4, 3)).Tool(3).On((3, 4)).Tool(7).On((8, 8));
        // The sum gives the prices: path 10, house 500, power 5000, industry 2500 and farm 1750,
        // 9760 in all.
        Assert.Equal(20000 - 10 - 500 - 5000 - 2500 - 1750, p.Game._dinheiro);
        // Nothing is raised after 300 waits, but by 600 all four pickups float one unit above
        // their tiles.
        Assert.DoesNotContain("Moneda", p.Do("mouse 640 30\nwait 300\nobjects"));
        string raised = p.Do("wait 300\nobjects");
        Assert.Contains("Moneda(Clone) at (5, 1, 4)", raised);
        Assert.Contains("Raio(Clone) at (4, 1, 3)", raised);
        Assert.Contains("Tijolo(Clone) at (3, 1, 4)", raised);
        Assert.Contains("Comida(Clone) at (8, 1, 8)", raised);
        p.Do("point 5 4\nwait 60\npoint 4 3\nwait 60\npoint 3 4\nwait 60\npoint 8 8\nwait 60");
        // Collecting all four, with 60 waits between them, adds 20 gold, gives 150 energy and 150
        // food, leaves 10 bricks and removes every pickup.
        Assert.Equal(20000 - 9760 + 20, p.Game._dinheiro);
        Assert.Equal(150, p.Game._energia);
        Assert.Equal(10, p.Game._tijolos);
        Assert.Equal(150, p.Game._comida);
        Assert.DoesNotMatch("(Moneda|Raio|Tijolo|Comida)", p.Objects);
    }

    [Fact]
    public void Citizens_appear_on_ten_joined_paths_walk_them_and_fade_in_and_out()
    {
        using (var lone = new Player())
        {
            // i % 5 * 2 and i / 5 * 2 + 2 give x 0, 2, 4, 6 and 8 on rows 2 and 4, so the ten
            // paths never touch, all stay ruaDefault, and no citizen appears.
            lone.City().On(Enumerable.Range(0, 10).Select(i => (i % 5 * 2, i / 5 * 2 + 2)).ToArray());
            string none = lone.Do("mouse 640 30\nwait 700\nobjects");
            Assert.Equal(10, Regex.Matches(none, @"ruaDefault\(Clone\)").Count);
            Assert.DoesNotContain("exception", none);
            Assert.DoesNotContain("Habitante", none);
        }
        using var p = new Player();
        p.City().On(Enumerable.Range(0, 10).Select(x => (x, 4)).ToArray());
        string spawned = p.Do("mouse 640 30\nwait 700\nobjects");
        Match at = Regex.Match(spawned, @"Habitante\(Clone\) at \(([\d.]+), 0, 4\)");
        Assert.True(at.Success, spawned);
        HabitanteScript citizen = GameObject.Find("Habitante(Clone)").GetComponent<HabitanteScript>();
        Material skin = GameObject.Find("personagem").renderer.sharedMaterial;
        // While spawning, the citizen's material has an alpha between 0.01 and 0.99 and is none of
        // its four listed materials.
        Assert.InRange(skin.GetFloat("_Alpha"), 0.01f, 0.99f);
        Assert.DoesNotContain(skin, new[] { citizen.mat1, citizen.mat2, citizen.mat3, citizen.mat4 });
        string walked = p.Do("wait 60\nobjects");
        // Sixty waits later the alpha is 1 and the citizen has moved along row 4; after 1220 more
        // waits it is gone.
        Assert.Equal(1f, skin.GetFloat("_Alpha"));
        Assert.Matches(@"Habitante\(Clone\) at \([\d.]+, 0, 4\)", walked);
        Assert.DoesNotContain(at.Value, walked);
        Assert.DoesNotContain("Habitante", p.Do("wait 1220\nobjects"));
    }

    [Fact]
    public void Statistics_show_the_population_and_happiness_percent()
    {
        using var p = new Player();
        p.City();
        string empty = p.Do("click 15 675\nscreen");
        Assert.Contains("\" 0\" image=textIconPopulacao", empty);
        Assert.Contains("\" 0%\" image=textIconFelicidade", empty);
        p.Do("click 645 400");
        p.On((4, 4), (4, 5)).Tool(1).On((5, 4), (5, 5)).Do("mouse 640 30\nwait 610");
        string stats = p.Do("click 15 675\nscreen");
        // Two houses of 10 people each give a population of 20, with happiness at 20%.
        Assert.Contains("\" 20\" image=textIconPopulacao tip=\"Population\"", stats);
        Assert.Contains("\" 20%\" image=textIconFelicidade tip=\"Happiness\"", stats);
    }

    [Fact]
    public void Options_toggle_shadows_and_anti_aliasing_and_apply_them_on_ok()
    {
        using var p = new Player();
        p.City();
        string dialog = p.Do("click 15 705\nscreen");
        Assert.Contains("Toggle 555,292,170,30 \"Shadows\" off", dialog);
        Assert.Contains("Toggle 555,332,170,30 \"Anti-aliasing\" off", dialog);
        // 600,305 and 600,345 fall inside the toggles spanning y 292–322 and 332–362.
        string toggled = p.Do("click 600 305\nclick 600 345\nscreen");
        Assert.Contains("\"Shadows\" on", toggled);
        Assert.Contains("\"Anti-aliasing\" on", toggled);
        Assert.Contains("shadows=None anti-aliasing=0", p.Objects);
        // The settings stay at None and 0 while the dialog is open and change only when ok is
        // clicked.
        Assert.Contains("shadows=Hard anti-aliasing=4", p.Do("click 645 400\nobjects"));
    }

    [Fact]
    public void Save_keeps_the_city_in_its_slot_for_a_later_run()
    {
        using var first = new Player();
        first.City(2).Game._comida = 500;
        first.On((4, 4), (4, 5)).Tool(1).On((5, 4)).Tool(2).On((5, 5)).Tool(9).On((5, 5));
        first.Do("mouse 640 30\nwait 610");
        mainGame saved = first.Game;
        // Energy and bricks are set before the save click, so the save holds 7 and 9.
        saved._energia = 7;
        saved._tijolos = 9;
        first.Do("click 45 675");
        string bar = $"\" {saved._energia}\" image=textIconEnergia|\" {saved._dinheiro}\" image=textIconGold|\" {saved._comida}\" image=textIconFood|\" {saved._tijolos}\" image=textIconTijolo";
        string[] models = { first.Model(4, 4), first.Model(4, 5), first.Model(5, 4), first.Model(5, 5) };
        int goods = saved.objetos[5, 5].estoqueComida;
        first.Quit();

        var later = new Player(first.Prefs);
        later.City(2);
        Assert.Equal(models, new[] { later.Model(4, 4), later.Model(4, 5), later.Model(5, 4), later.Model(5, 5) });
        // The coin raised during the 610 waits comes back in the later run.
        Assert.Contains("Moneda(Clone) at (5, 1, 4)", later.Objects);
        string screen = later.Do("wait 1\nscreen");
        foreach (string total in bar.Split('|'))
            Assert.Contains(total, screen);
        Assert.Equal(goods, later.Game.objetos[5, 5].estoqueComida);
    }

    [Fact]
    public void Effects_pickups_spin_and_ease_home_when_the_pointer_leaves_and_smoke_is_gone_after_5_seconds()
    {
        using var p = new Player();
        p.City().On((4, 4)).Tool(1).On((5, 4));
        Assert.Contains("Fumaca(Clone) at (5, 0.2, 4)", p.Objects);
        string coin = p.Do("mouse 640 30\nwait 610\nobjects").Split('\n').First(l => l.StartsWith("Moneda"));
        // The smoke seen right after building is gone once the 610 waits have passed.
        Assert.DoesNotContain("Fumaca", p.Objects);
        // One wait changes the coin's heading, which shows that it spins.
        Assert.NotEqual(Heading(coin), Heading(p.Do("wait 1\nobjects").Split('\n').First(l => l.StartsWith("Moneda"))));
        // Pointing at (8,7) moves the coin off (5,1,4) within 5 waits, and 120 waits with the
        // pointer on the bar bring it back.
        Assert.DoesNotContain("Moneda(Clone) at (5, 1, 4)", p.Do("point 8 7\nwait 5\nobjects"));
        Assert.Contains("Moneda(Clone) at (5, 1, 4)", p.Do("mouse 640 30\nwait 120\nobjects"));
    }
}
