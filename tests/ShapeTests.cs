/*
 * Checks the shapes a player builds: placing them from the toolbar, dragging, the edit panel with
 * its rotate and delete buttons, deleting with a refund, and combining two shapes into one. Tests
 * make shapes through Game.Place, Make and Combine, then click paths such as name/1 for moving and
 * name/0/1, name/0/2 and name/0/3 for edit, rotate and delete on the panel at child 0. A shape is
 * named shape_canvas_True while held and gets a numbered name such as shape_canvas1 when dropped.
 */
using UnityEngine;
using Xunit;
using static Game;

public class ShapeTests
{
    /// <summary>The five shapes placed from the toolbar.</summary>
    public static TheoryData<string> Tools => new TheoryData<string> { "sanjiaoxin", "sibianxin", "zhengfangxin", "banyuan", "duobianxin" };

    /// <summary>The five placed shapes and the two combined ones.</summary>
    public static TheoryData<string> Shapes
    {
        // Each read of Tools returns a new TheoryData, so adding the two combined shapes here
        // leaves Tools at five entries.
        get
        {
            TheoryData<string> shapes = Tools;
            shapes.Add("sanjiaoxinzuhe");
            shapes.Add("sanjiaoxin_sibianxinzuhe");
            return shapes;
        }
    }

    [Theory]
    [MemberData(nameof(Tools))]
    public void PlacingCostsFivePointsFollowsThePointerAndDropsWithANumber(string shape)
    {
        Game game = Game.Level1();
        // The pointer is set before the click, so the held shape appears right under it at (50,
        // 60).
        game.Point(50, 60);
        game.Run($"click {shape} {shape} {shape}_fangfa");
        GameObject placed = Find(shape + "_canvas_True");
        Assert.Equal(20, UIScreen.shengyufenshu);
        Assert.Equal((50f, 60f), (placed.transform.position.x, placed.transform.position.y));
        // After the drop, the shape takes number 1 and stops following the pointer: moving to
        // (-50, 0) leaves its x at 50.
        game.Run($"click {shape} {shape} {shape}_fangfaend");
        game.Point(-50, 0);
        Assert.Equal(shape + "_canvas1", placed.name);
        Assert.Equal(50f, placed.transform.position.x);
    }

    [Fact]
    public void PlacingIsRefusedAtZeroPointsAndAfterLaunch()
    {
        Game game = Game.Level1();
        // Five banyuan at 5 points each spend all 25 points, so the sixth placement is refused and
        // no held shape appears.
        for (int i = 0; i < 5; i++)
        {
            game.Place("banyuan", 0, 0);
        }
        game.Run("click sanjiaoxin sanjiaoxin sanjiaoxin_fangfa");
        Assert.Null(Find("sanjiaoxin_canvas_True"));
        Assert.Equal(0, UIScreen.shengyufenshu);
        // Deleting the fifth banyuan through its edit and delete buttons gives back 5 points, so
        // the refusal that follows comes from the launch alone.
        game.Run("click banyuan_canvas5/0/1 banyuan_canvas5 banyuan_bianji", "click banyuan_canvas5/0/3 banyuan_canvas5 destorythis");
        game.Run("click startToggle Bomb start_Force", "click sanjiaoxin sanjiaoxin sanjiaoxin_fangfa");
        Assert.Null(Find("sanjiaoxin_canvas_True"));
        Assert.Equal(5, UIScreen.shengyufenshu);
    }

    [Theory]
    [InlineData("sanjiaoxin", "_endmove", null)]
    [InlineData("sibianxin", "_endmove", null)]
    [InlineData("zhengfangxin", "_endmove", null)]
    [InlineData("banyuan", "_endmove", null)]
    [InlineData("duobianxin", "_endmove", null)]
    [InlineData("sanjiaoxinzuhe", "_endmove", null)]
    [InlineData("sanjiaoxinzuhe", "_InstantiateEnd", "sanjiaoxinzuhe_canvas1")]
    [InlineData("sanjiaoxin_sibianxinzuhe", "_endmove", null)]
    [InlineData("sanjiaoxin_sibianxinzuhe", "_InstantiateEnd", "sanjiaoxin_sibianxinzuhe_canvas1")]
    public void DraggingFollowsThePointerUntilReleased(string shape, string release, string named)
    {
        Game game = Game.Level1();
        string name = game.Make(shape);
        // Grabbing renames the shape to shape_canvas_True, which is how the held object is found
        // after the pointer moves to (-150, 120).
        game.Run($"click {name}/1 {name} {shape}_move");
        game.Point(-150, 120);
        GameObject dragged = Find(shape + "_canvas_True");
        Assert.Equal((-150f, 120f), (dragged.transform.position.x, dragged.transform.position.y));
        // Releasing with _endmove gives the shape back its earlier name, while _InstantiateEnd on
        // a combined shape names it shape_canvas1; either way it stays at x -150 when the pointer
        // moves on.
        game.Run($"click {dragged.name}/1 {dragged.name} {shape}{release}");
        game.Point(150, 0);
        Assert.Equal(named ?? name, dragged.name);
        Assert.Equal(-150f, dragged.transform.position.x);
    }

    [Theory]
    [MemberData(nameof(Shapes))]
    public void DraggingAndEditingAreRefusedAfterLaunch(string shape)
    {
        Game game = Game.Level1();
        string name = game.Make(shape);
        // After launch, the move and edit clicks must both do nothing: no held shape appears, and
        // child 2 of the panel (rotate) stays hidden.
        game.Run("click startToggle Bomb start_Force", $"click {name}/1 {name} {shape}_move", $"click {name}/0/1 {name} {Edit(shape)}");
        Assert.Null(Find(shape + "_canvas_True"));
        Assert.False(Find(name).transform.GetChild(0).GetChild(2).gameObject.activeSelf);
        // An end-move click on a shape that was never grabbed must leave the shape in place.
        game.Run($"click {name}/1 {name} {shape}_endmove");
        Assert.NotNull(Find(name));
    }

    [Theory]
    [MemberData(nameof(Shapes))]
    public void EditToggleShowsAndHidesRotateAndDelete(string shape)
    {
        Game game = Game.Level1();
        string name = game.Make(shape);
        Transform panel = Find(name).transform.GetChild(0);
        // The edit button acts as a toggle: the first click shows children 2 and 3 (rotate and
        // delete), and the second hides both.
        game.Run($"click {name}/0/1 {name} {Edit(shape)}");
        Assert.True(panel.GetChild(2).gameObject.activeSelf && panel.GetChild(3).gameObject.activeSelf);
        game.Run($"click {name}/0/1 {name} {Edit(shape)}");
        Assert.False(panel.GetChild(2).gameObject.activeSelf || panel.GetChild(3).gameObject.activeSelf);
    }

    [Theory]
    [MemberData(nameof(Shapes))]
    public void RotateTurnsByThreeTimesMouseYWhileOn(string shape)
    {
        Game game = Game.Level1();
        string name = game.Make(shape);
        Transform turned = Find(name).transform;
        Quaternion before = turned.rotation;
        // With rotation on, touch 30 turns the shape by 3 × 30 = 90 degrees.
        game.Run($"click {name}/0/1 {name} {Edit(shape)}", $"click {name}/0/2 {name} {shape}_rotate", "touch 30");
        Assert.Equal(90, Angle(before, turned.rotation), 3);
        // The second rotate click switches rotation off, so another touch 30 leaves the angle at
        // 90.
        game.Run($"click {name}/0/2 {name} {shape}_rotate", "touch 30");
        Assert.Equal(90, Angle(before, turned.rotation), 3);
    }

    /// <summary>
    /// Gives the turn about the z axis, in degrees, from one rotation to another. For a z turn θ,
    /// the quaternion's z and w are sin(θ/2) and cos(θ/2), so Atan2 gives θ/2 in radians and ×
    /// 360/π gives θ; for 90°, z = w ≈ 0.707, Atan2 = π/4, and the result is 90.
    /// </summary>
    static double Angle(Quaternion from, Quaternion to)
    {
        Quaternion turn = to * Quaternion.Inverse(from);
        return System.Math.Atan2(turn.z, turn.w) * 360 / System.Math.PI;
    }

    [Theory]
    [InlineData("sanjiaoxin", 5, "distance_sanjiao1_zhengfang1")]
    [InlineData("sibianxin", 5, "distance_sanjiao1_sibian1")]
    [InlineData("zhengfangxin", 5, "distance_sanjiao1_zhengfang1")]
    [InlineData("banyuan", 5, null)]
    [InlineData("duobianxin", 5, null)]
    [InlineData("sanjiaoxinzuhe", 10, null)]
    [InlineData("sanjiaoxin_sibianxinzuhe", 10, null)]
    public void DeletingRemovesTheShapeGivesPointsBackAndClearsItsPins(string shape, int refund, string pins)
    {
        Game game = Game.Level1();
        // The square, quad and triangle are placed first so that the distance field named by pins
        // holds a finite value before the delete.
        game.Place("zhengfangxin", -100, 100);
        game.Place("sibianxin", 100, 100);
        game.Place("sanjiaoxin", 0, 100);
        var distance = pins == null ? null : typeof(tool).GetField(pins);
        Assert.True(pins == null || float.IsFinite((float)distance.GetValue(null)));
        // The three shapes already placed are deleted under their first name, and the others are
        // made here.
        string name = shape is "sanjiaoxin" or "sibianxin" or "zhengfangxin" ? shape + "_canvas1" : game.Make(shape);
        // Points are read after making the shape, so the check sees only the refund: 5 for a
        // placed shape and 10 for a combined one.
        int points = UIScreen.shengyufenshu;
        game.Run($"click {name}/0/1 {name} {Edit(shape)}", $"click {name}/0/3 {name} destorythis");
        Assert.Null(Find(name));
        Assert.Equal(points + refund, UIScreen.shengyufenshu);
        Assert.True(pins == null || float.IsPositiveInfinity((float)distance.GetValue(null)));
    }

    [Theory]
    [InlineData("sanjiaoxin", "sanjiaoxin", "sanjiaoxinzuhe")]
    [InlineData("sanjiaoxin", "sibianxin", "sanjiaoxin_sibianxinzuhe")]
    [InlineData("sanjiaoxin", "zhengfangxin", "sanjiaoxinzuhe")]
    [InlineData("sibianxin", "sanjiaoxin", "sanjiaoxin_sibianxinzuhe")]
    public void DraggedShapeOnMatchingPinsMakesACombination(string dragged, string target, string made)
    {
        Game game = Game.Level1();
        string name = game.Combine(dragged, target);
        // The first combined shape is named _Image1 and carries the combination's tag; it sits at
        // the target's x of -100, and neither source shape is left under its held or first name.
        Assert.Equal("_Image1", name);
        Assert.Equal(made, Find(name).tag);
        Assert.Equal(-100f, Find(name).transform.position.x, 3);
        Assert.Null(Find(dragged + "_canvas_True"));
        Assert.Null(Find(target + "_canvas1"));
    }

    [Fact]
    public void TriangleOnASquareLeavesAnotherTriangleBesideIt()
    {
        Game game = Game.Level1();
        // A first triangle sits beside where Combine places the square at (-100, 0); combining a
        // second triangle onto the square must leave this sanjiaoxin_canvas1 in place.
        game.Place("sanjiaoxin", -100, 30);
        game.Combine("sanjiaoxin", "zhengfangxin");
        Assert.NotNull(Find("sanjiaoxin_canvas1"));
    }
}
