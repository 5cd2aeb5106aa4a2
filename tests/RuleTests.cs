/*
 * Drives the game in-process through Player: each test reaches the city on a fresh prefs file,
 * then clicks tools, points at tiles and waits frames. It checks the tile models in the `objects`
 * listing, and the money, bricks, food and stock fields on mainGame and Objeto. The last test
 * skips the game and round-trips SaveScript data straight through PlayerPrefs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on: building refusals, path pieces, road networks, moods,
/// farm output, restocking and the save slots.</summary>
public class RuleTests
{
    [Fact]
    public void Construir_refuses_without_money_bricks_a_free_tile_or_a_path_beside_and_charges_nothing()
    {
        using var p = new Player();
        // The default tool builds paths, and this one at (4, 4) leaves 4990, the figure each later
        // check starts from.
        p.City().On((4, 4));
        mainGame game = p.Game;

        // A house at (8, 8) has no path beside it, so no model appears and no money is taken.
        p.Tool(1).On((8, 8));
        Assert.Null(p.Model(8, 8));
        Assert.Equal(Objeto.TIPO_NULL, game.objetos[8, 8].tipo);
        Assert.Equal(4990, game._dinheiro);

        // A farm needs no path beside it and costs 1750.
        p.Tool(7).On((8, 8));
        Assert.StartsWith("Fazendas/Farm(Clone)", p.Model(8, 8));
        Assert.Equal(4990 - 1750, game._dinheiro);

        // The tile already holds the farm, so the path tool neither replaces it nor charges.
        p.Tool(0).On((8, 8));
        Assert.StartsWith("Fazendas/Farm(Clone)", p.Model(8, 8));
        Assert.Equal(4990 - 1750, game._dinheiro);

        // (4, 5) has the path at (4, 4) beside it and money is plentiful, so this refusal comes
        // from having no bricks.
        game._dinheiro = 100000;
        p.Tool(4).On((4, 5));
        Assert.Null(p.Model(4, 5));
        Assert.Equal(100000, game._dinheiro);

        // Bricks are now enough, and 4999 is one short of the 5000 price, so this is refused too.
        game._dinheiro = 4999;
        game._tijolos = 100;
        p.On((4, 5));
        Assert.Null(p.Model(4, 5));
        Assert.Equal(4999, game._dinheiro);
        Assert.Equal(100, game._tijolos);

        // Exactly 5000 and 100 bricks are enough and are spent in full; the plant turns to heading
        // 270 with its path at (4, 4).
        game._dinheiro = 5000;
        p.On((4, 5));
        Assert.StartsWith("FabricasUsinas/UsinaPequena(Clone) at (4, 0, 5) heading 270", p.Model(4, 5));
        Assert.Equal(0, game._dinheiro);
        Assert.Equal(0, game._tijolos);
    }

    [Fact]
    public void Each_tool_and_size_builds_its_own_model_and_charges_its_price_and_bricks()
    {
        using var p = new Player();
        p.City();
        mainGame game = p.Game;
        game._dinheiro = 1000000;
        game._tijolos = 10000;
        // Twelve paths along z = 4, at 10 each, give both rows 5 and 3 a path beside every tile.
        p.On(Enumerable.Range(0, 12).Select(x => (x, 4)).ToArray());
        string[] models =
        {
            "Casas/Casinha", "Casas/Casa", "Casas/Casona", "Lojas/LojaPequena", "Lojas/LojaMedia", "Lojas/LojaGrande",
            "FabricasUsinas/FabricaPequena", "FabricasUsinas/FabricaNormal", "FabricasUsinas/FabricaGrande",
            "FabricasUsinas/UsinaPequena", "FabricasUsinas/UsinaMedia", "FabricasUsinas/UsinaGrande",
            "Ambiental/Arvores", "Ambiental/Lago", "Publicos/EscolaPequena", "Publicos/HospitalPequeno",
            "Publicos/PoliciaPequena", "Publicos/EscolaGrande", "Publicos/HospitalGrande", "Publicos/PoliciaGrande",
            "Fazendas/Farm", "Fazendas/Silo", "Fazendas/Barn",
        };
        // The number of picker choices per tool, with index 0 unused; they sum to 23, one for each
        // model name above.
        int[] sizes = { 0, 3, 3, 3, 3, 2, 6, 3 };
        int built = 0;
        for (int tool = 1; tool <= 7; tool++)
            for (int size = 0; size < sizes[tool]; size++, built++)
            {
                // Builds 0 to 11 fill row 5 and builds 12 to 22 wrap into row 3, so no tile is
                // used twice.
                p.Tool(tool, size).On((built % 12, built < 12 ? 5 : 3));
                // The optional digit lets a model name carry a number before "(Clone)".
                Assert.Matches("^" + models[built] + @"\d?\(Clone\)", p.Model(built % 12, built < 12 ? 5 : 3));
            }
        // 120 pays for the twelve paths and 579100 is the total price of the 23 buildings.
        Assert.Equal(1000000 - 120 - 579100, game._dinheiro);
        Assert.Equal(10000 - 9060, game._tijolos);
    }

    [Fact]
    public void Atualizar_ruas_gives_each_path_the_piece_and_heading_of_its_neighbours()
    {
        using var p = new Player();
        p.City();
        p.Game._dinheiro = 100000;
        // A path with no neighbours gets the default piece at heading 0.
        p.On((3, 3));
        Assert.StartsWith("Ruas/ruaDefault(Clone) at (3, 0, 3) heading 0", p.Model(3, 3));
        // Two joined paths become end pieces facing each other, at 180 and 0.
        p.On((4, 3));
        Assert.StartsWith("Ruas/ruaU(Clone) at (3, 0, 3) heading 180", p.Model(3, 3));
        Assert.StartsWith("Ruas/ruaU(Clone) at (4, 0, 3) heading 0", p.Model(4, 3));
        p.On((2, 3));
        Assert.StartsWith("Ruas/ruaReta(Clone) at (3, 0, 3) heading 0", p.Model(3, 3));
        // A branch turns the middle into a T at 90, and the new end piece faces back at 270.
        p.On((3, 4));
        Assert.StartsWith("Ruas/ruaT(Clone) at (3, 0, 3) heading 90", p.Model(3, 3));
        Assert.StartsWith("Ruas/ruaU(Clone) at (3, 0, 4) heading 270", p.Model(3, 4));
        p.On((3, 2));
        Assert.StartsWith("Ruas/ruaCruz(Clone) at (3, 0, 3)", p.Model(3, 3));

        // A 2 by 2 square, whose pieces become corners once the fourth tile closes it.
        p.On((8, 2), (9, 2), (8, 3));
        Assert.StartsWith("Ruas/ruaL(Clone) at (8, 0, 2) heading 180", p.Model(8, 2));
        p.On((9, 3));
        Assert.StartsWith("Ruas/ruaL(Clone) at (9, 0, 3) heading 0", p.Model(9, 3));
        Assert.StartsWith("Ruas/ruaL(Clone) at (9, 0, 2) heading 90", p.Model(9, 2));
        Assert.StartsWith("Ruas/ruaL(Clone) at (8, 0, 3) heading 270", p.Model(8, 3));
        p.On((8, 4));
        Assert.StartsWith("Ruas/ruaT(Clone) at (8, 0, 3) heading 180", p.Model(8, 3));
        // Reshaping swaps out the old piece, so exactly one path model remains on the tile.
        Assert.Equal(1, p.Objects.Split('\n').Count(l => l.Contains("(Clone) at (8, 0, 3)") && l.StartsWith("Ruas/")));
    }

    [Fact]
    public void Indexar_ruas_labels_each_network_so_a_house_draws_food_only_from_a_shop_on_its_own()
    {
        using var p = new Player();
        p.City();
        mainGame game = p.Game;
        game._dinheiro = 100000;
        game._comida = 1000;
        // Two separate vertical paths, x = 2 and x = 6, with the house beside the first and the
        // shop beside the second.
        p.On((2, 2), (2, 3), (2, 4), (6, 2), (6, 3), (6, 4)).Tool(1).On((3, 3)).Tool(2).On((7, 3));
        Objeto house = game.objetos[3, 3], shop = game.objetos[7, 3];
        Assert.Equal(new[] { 1 }, house.indiceRua);
        Assert.Equal(new[] { 2 }, shop.indiceRua);
        // After 200 frames the shop holds 100 because the house, on another network, drew nothing
        // from it.
        p.Do("mouse 640 30\nwait 200");
        Assert.Equal(100, shop.estoqueComida);

        // The paths at z = 2 join both columns into network 1, and the shop's stock drops from 100
        // to 90 once the house can reach it.
        p.Tool(0).On((3, 2), (4, 2), (5, 2)).Do("mouse 640 30\nwait 150");
        Assert.Equal(new[] { 1 }, house.indiceRua);
        Assert.Equal(new[] { 1 }, shop.indiceRua);
        Assert.Equal(90, shop.estoqueComida);
    }

    [Fact]
    public void Calcular_valor_casa_scores_food_service_energy_path_and_trees_and_pays_by_house_size()
    {
        using var p = new Player();
        p.City();
        mainGame game = p.Game;
        game._dinheiro = 100000;
        game._tijolos = 1000;
        game._comida = 1000;
        game._energia = 1000;
        // The houses at (4, 5) and (1, 9) are the first size and the one at (0, 9) is the second;
        // only (4, 5) has the shop, the tool 6 building and the tool 5 trees near it.
        p.On((3, 4), (4, 4), (5, 4), (0, 8), (1, 8));
        p.Tool(2).On((5, 5)).Tool(6).On((3, 5)).Tool(5).On((4, 6));
        p.Tool(1, 0).On((4, 5), (1, 9)).Tool(1, 1).On((0, 9));
        p.Do("mouse 640 30\nwait 610");
        // Finds the single active coin in the pool whose owner is the given tile and reads its
        // value.
        int Coin(int x, int z) => game.Moneda_pool.Select(t => t.GetComponent<MonedaScript>())
            .Single(m => m.gameObject.activeSelf && m.donoX == x && m.donoY == z).valor;

        // Each coin is the mood score times the size's rate: 15 × 10 for the house with
        // everything, 5 × 10 for the bare house, and 5 × 35 for the larger one.
        Assert.Equal(15 * 10, Coin(4, 5));
        Assert.Equal("Super happy", game.objetos[4, 5].retornarFelicidade());
        Assert.Equal(5 * 10, Coin(1, 9));
        Assert.Equal("Regular mood", game.objetos[1, 9].retornarFelicidade());
        Assert.Equal(5 * 35, Coin(0, 9));
        // Each house took energy equal to its rate, 10, 10 and 35.
        Assert.Equal(1000 - 10 - 10 - 35, game._energia);

        // With no energy, the bare house's score falls from 5 to 2, and its mood from regular to
        // sad.
        game._energia = 0;
        p.Do("point 1 9\nwait 30\nmouse 640 30\nwait 610");
        Assert.Equal(2 * 10, Coin(1, 9));
        Assert.Equal("Sad", game.objetos[1, 9].retornarFelicidade());
    }

    [Fact]
    public void Farm_output_grows_with_every_barn_and_silo_in_the_city_and_falls_when_one_is_demolished()
    {
        using var p = new Player();
        p.City();
        mainGame game = p.Game;
        game._dinheiro = 1000000;
        game._tijolos = 10000;
        p.Tool(7, 0).On((6, 6)).Tool(7, 1).On((7, 6), (8, 6)).Tool(7, 2).On((6, 7));
        // Clicking the farm with tool 10 shows its output, 850 with two silos and a barn.
        p.Tool(10).On((6, 6));
        Assert.Contains("\" 850\" image=textIconEstoque tip=\"Units producing\"", p.Screen);
        p.Do("click 645 400");
        // Demolishing one silo with tool 8 lowers the output by 200, to 650.
        p.Tool(8).On((8, 6)).Tool(10).On((6, 6));
        Assert.Contains("\" 650\" image=textIconEstoque tip=\"Units producing\"", p.Screen);
        p.Do("click 645 400\nmouse 640 30\nwait 610\npoint 6 6\nwait 30");
        // After a production cycle, city food equals that output.
        Assert.Equal(650, game._comida);
    }

    [Fact]
    public void Shops_restock_from_the_city_food_when_empty_or_every_20_seconds_and_services_refill()
    {
        using var p = new Player();
        p.City();
        mainGame game = p.Game;
        game._comida = 50;
        // An empty shop fills at once even from a short supply: it takes all 50 and leaves the
        // city at 0.
        p.On((4, 4)).Tool(2).On((5, 4)).Do("wait 1");
        Objeto shop = game.objetos[5, 4];
        Assert.Equal(50, shop.estoqueComida);
        Assert.Equal(0, game._comida);

        game._comida = 1000;
        p.Do("mouse 640 30\nwait 600");
        // 600 frames in, the shop is still at 50 because its timed restock has not come round yet.
        Assert.Equal(50, shop.estoqueComida);
        p.Do("wait 610");
        // The timed restock tops the shop up to 100, drawing only the 50 it lacks from the city.
        Assert.Equal(100, shop.estoqueComida);
        Assert.Equal(950, game._comida);

        game._dinheiro = 10000;
        game._tijolos = 100;
        p.Tool(6).On((3, 4)).Tool(1).On((4, 5));
        Objeto school = game.objetos[3, 4];
        p.Do("mouse 640 30\nwait 120");
        // The house beside the school brings its service stock from 150 to 140, and 600 frames
        // later it is back at 150.
        Assert.Equal(140, school.estoquePublic);
        p.Do("wait 600");
        Assert.Equal(150, school.estoquePublic);
    }

    [Fact]
    public void SaveScript_round_trips_a_slot_through_the_prefs_file_with_its_flags()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        try
        {
            PlayerPrefs.path = file;
            var save = new SaveScript();
            save.salvarGrana(1, 2, 3, 4);
            // Its arguments come back, in order, as pos_x, pos_y, indexTipos, indexSubTipos,
            // indexRotacao, indexCor, estoque, cont and acionado.
            save.salvarObjeto(3, 4, 5, 12, 2, 7, 42, 3.25f, true);
            save.salvarObjeto(0, 31, 1, 6, 3, 0, 0, 0f, false);
            save.gravarDisco(2);
            // Only slot 2 is flagged, so FILE1 stays false.
            save.createFile(2);
            PlayerPrefs.Save();

            // Setting the path again before loading makes the reads come from the file just
            // written.
            PlayerPrefs.path = file;
            var load = new SaveScript();
            load.iniciarFiles();
            Assert.False(load.FILE1);
            Assert.True(load.FILE2);
            load.carregarDisco(2);
            Assert.Equal(2, load.max);
            Assert.Equal((1, 2, 3, 4), (load._dinheiro, load._raio, load._comida, load._tijolo));
            Assert.Equal(new[] { 3, 0 }, load.pos_x);
            Assert.Equal(new[] { 4, 31 }, load.pos_y);
            Assert.Equal(new[] { 5, 1 }, load.indexTipos);
            Assert.Equal(new[] { 12, 6 }, load.indexSubTipos);
            Assert.Equal(new[] { 2, 3 }, load.indexRotacao);
            Assert.Equal(new[] { 7, 0 }, load.indexCor);
            Assert.Equal(new[] { 42, 0 }, load.estoque);
            Assert.Equal(new[] { 3.25f, 0f }, load.cont);
            Assert.Equal(new[] { true, false }, load.acionado);

            // Slot 1 was never written, so loading it gives a count of 0 and empty lists.
            load.carregarDisco(1);
            Assert.Equal(0, load.max);
            Assert.Empty(load.pos_x);

            // The lists are cleared and slot 2 is rewritten with one object and no money, then its
            // flag is removed.
            save.resetarListas();
            save.salvarObjeto(9, 9, 1, 1, 0, 0, 0, 0f, false);
            save.gravarDisco(2);
            save.deletarFile(2);
            PlayerPrefs.Save();
            PlayerPrefs.path = file;
            load.iniciarFiles();
            // Deleting the slot clears only its flag; the rewritten object still loads, and the
            // money reads 0.
            Assert.False(load.FILE2);
            load.carregarDisco(2);
            Assert.Equal(new[] { 9 }, load.pos_x);
            Assert.Equal(0, load._dinheiro);
        }
        finally
        {
            // Runs even when an assertion fails, so no temporary file is left behind.
            File.Delete(file);
        }
    }
}
