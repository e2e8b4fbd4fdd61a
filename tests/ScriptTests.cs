/*
 * Runs the smaller game scripts one at a time on objects made with NewObject, so each object is
 * set inactive when its test ends. The scripts covered are the fader, the table builder, the
 * stars, the background, spinning, the boom pool and tile movement. Most tests move the clock with
 * Engine.RunSeconds, then check a value partway through an animation and again once it is done.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests : SceneTest
{
    [Fact]
    public void FadeCoversTheScreenForTheCallbackThenClears()
    {
        GameObject obj = NewObject("Fader");
        FaderControl fader = obj.AddComponent<FaderControl>();
        fader.image = obj.AddComponent<Image>();
        fader.durationFade = 0.5f;
        // Starting at -1 shows whether the callback ever ran, because a real alpha is never
        // negative.
        float alphaAtCallback = -1f;
        fader.Fade(() => alphaAtCallback = fader.image.color.a);
        Assert.True(fader.image.enabled);
        Assert.InRange(fader.image.color.a, 0f, 0.1f);

        // At 0.6 s, just past durationFade of 0.5, the callback has already run while the screen
        // was fully covered. The next 0.6 s fade it back to clear and switch the image off.
        Engine.RunSeconds(0.6f);
        Assert.Equal(1f, alphaAtCallback);
        Engine.RunSeconds(0.6f);
        Assert.Equal(0f, fader.image.color.a);
        Assert.False(fader.image.enabled);
    }

    [Fact]
    public void CreateTableNumbersRowTimesColItems()
    {
        GameObject prefab = NewObject("Item");
        // The ItemUnit sits on a child of the prefab, so every copy's unit is found with
        // GetChild(0).
        GameObject unit = new GameObject("Unit");
        unit.transform.SetParent(prefab.transform);
        unit.AddComponent<ItemUnit>();
        AddSelectItem table = NewObject("Table").AddComponent<AddSelectItem>();
        table.item = prefab;
        table.row = 2;
        table.col = 3;

        table.CreateTable();

        // A 2 by 3 table gives 6 copies, numbered 1 to 6 in the order they were made.
        Assert.Equal(6, table.transform.childCount);
        for (int i = 0; i < 6; i++)
        {
            Assert.Same(table.listUnit[i], table.transform.GetChild(i).GetChild(0).GetComponent<ItemUnit>());
            Assert.Equal(i + 1, table.listUnit[i].index);
        }

        // A second call adds six more children after the first six. listUnit then holds only the
        // new copies, numbered from 1 again.
        table.CreateTable();

        for (int i = 0; i < 6; i++)
        {
            Assert.Same(table.listUnit[i], table.transform.GetChild(6 + i).GetChild(0).GetComponent<ItemUnit>());
            Assert.Equal(i + 1, table.listUnit[i].index);
        }
    }

    [Fact]
    public void StarGrowsFromZeroToOneInPointEightSeconds()
    {
        StarControl star = NewObject("Star").AddComponent<StarControl>();
        star.starObj = new GameObject("StarObj");
        star.starObj.transform.SetParent(star.transform);
        star.starObj.SetActive(false);

        star.SetActive(true);
        Assert.True(star.starObj.activeSelf);
        Assert.InRange(star.starObj.transform.localScale.x, 0f, 0.1f);
        Engine.RunSeconds(0.4f);
        // Halfway through, at 0.4 s, the scale is partway up. At 0.85 s in total it has passed the
        // 0.8 s mark and rests exactly at 1.
        Assert.InRange(star.starObj.transform.localScale.x, 0.3f, 0.7f);
        Engine.RunSeconds(0.45f);
        Assert.Equal(1f, star.starObj.transform.localScale.x);
    }

    [Fact]
    public void StarLevelShowsItselfWithItsStar()
    {
        StarLevelControl level = NewObject("Level").AddComponent<StarLevelControl>();
        level.starObj = new GameObject("StarObj");
        level.gameObject.SetActive(false);

        level.SetActive(true);
        Assert.True(level.gameObject.activeSelf);
        Assert.True(level.starObj.activeSelf);
        // Turning the level off hides only its star; the level's own object stays active.
        level.SetActive(false);
        Assert.True(level.gameObject.activeSelf);
        Assert.False(level.starObj.activeSelf);
    }

    [Fact]
    public void BackGroundResetShowsOrHidesIt()
    {
        BackGroundScript back = NewObject("Back").AddComponent<BackGroundScript>();
        back.Reset(false);
        Assert.False(back.gameObject.activeSelf);
        back.Reset(true);
        Assert.True(back.gameObject.activeSelf);
    }

    [Fact]
    public void RotateYTurnsBySpeedTimesTimeEitherWayWhenRandom()
    {
        RotateY fixedWay = NewObject("Fixed").AddComponent<RotateY>();
        fixedWay.speed = 90f;
        List<RotateY> listRandom = new List<RotateY>();
        for (int i = 0; i < 30; i++)
        {
            GameObject obj = NewObject("Random");
            // The object is inactive while randomDirect is set, so the flag is already in place
            // when the component is switched on.
            obj.SetActive(false);
            RotateY random = obj.AddComponent<RotateY>();
            random.speed = 90f;
            random.randomDirect = true;
            obj.SetActive(true);
            listRandom.Add(random);
        }

        Engine.RunSeconds(1f);

        // With no random direction the object turns the negative way: 90 degrees per second for 1
        // s gives -90.
        Assert.Equal(-90f, fixedWay.transform.localEulerAngles.y, 3);
        foreach (RotateY random in listRandom)
            Assert.Equal(90f, System.Math.Abs(random.transform.localEulerAngles.y), 3);
        // With 30 objects both directions are expected to appear, and each object turns the full
        // 90 degrees one way or the other.
        Assert.Contains(listRandom, random => random.transform.localEulerAngles.y > 0);
        Assert.Contains(listRandom, random => random.transform.localEulerAngles.y < 0);
    }

    [Fact]
    public void BoomShrinksItsFragmentsThenGoesBackToThePool()
    {
        MainObjControl main = NewObject("Main").AddComponent<MainObjControl>();
        Texture face = new Texture2D(1, 1);
        OrangeMest boom = main.boomControl.GetBoom();

        boom.Boom(new Vector3(1f, 0f, 2f), face);

        // The boom keeps the x and z it was given but sits at its own yBoom height, with the face
        // texture on every fragment.
        Assert.Equal(new Vector3(1f, boom.yBoom, 2f), boom.transform.position);
        Assert.All(boom.listRender, render => Assert.Same(face, render.material.GetTexture("_MainTex")));
        // Once duration has passed, every fragment has shrunk to nothing but the boom is still
        // active. It turns inactive within another 0.3 × duration.
        Engine.RunSeconds(boom.duration + 0.02f);
        Assert.All(boom.listTrans, piece => Assert.Equal(0f, piece.localScale.x, 2));
        Assert.True(boom.gameObject.activeSelf);
        Engine.RunSeconds(boom.duration * 0.3f);
        Assert.False(boom.gameObject.activeSelf);
        Assert.Contains(boom.gameObject, main.boomControl.listBoom);
        // The finished boom stays in listBoom, so the next GetBoom hands back the same object and
        // switches it on again.
        Assert.Same(boom, main.boomControl.GetBoom());
        Assert.True(boom.gameObject.activeSelf);
    }

    [Fact]
    public void PikachuQueuesSlidesAndChangePosCancelsThem()
    {
        Pikachu tile = NewObject("Pikachu").AddComponent<Pikachu>();
        tile.speedMove = 10f;
        tile.Reset();

        // The two slides are queued and run one after the other. After 0.2 s the tile is partway
        // along the second slide; after 0.5 s in total it rests at (1,0,3).
        tile.MovingToPos(new Vector3(1f, 0f, 0f), 1);
        tile.MovingToPos(new Vector3(1f, 0f, 3f), 3);
        Engine.RunSeconds(0.2f);
        Assert.InRange(tile.transform.localPosition.z, 0.01f, 2.99f);
        Engine.RunSeconds(0.3f);
        Assert.Equal(new Vector3(1f, 0f, 3f), tile.transform.localPosition);

        tile.MovingToPos(new Vector3(6f, 0f, 3f), 5);
        // ChangePos drops the queued slide and puts the tile straight at the new spot, so it is
        // still there 0.6 s later.
        tile.ChangePos(new Vector3(0f, 2f, 0f));
        Engine.RunSeconds(0.6f);
        Assert.Equal(new Vector3(0f, 2f, 0f), tile.transform.localPosition);
    }
}
