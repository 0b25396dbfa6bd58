/*
 * Maps the game's pooled effects, sounds and music to fixed pool keys, so callers use named
 * helpers instead of key strings. The extension methods on Component pass the caller's scene to
 * DDPool along with the key. The parameterless sound helpers pass only the key. The music helpers
 * start or stop a track, and the two Despawn overloads return an object's transform to the pool.
 */
using UnityEngine;
using RENLAVO;

public static class GamePool
{
    public static GameObject SpawnXJL小精灵(this Component aComponent)
    {
        // The spawn happens in the scene of the calling component's GameObject.
        return DDPool.SpawnGO(aComponent.gameObject.scene, "小精灵");
    }


    public static GameObject SpawnLX列消(this Component aComponent)
    {
        return DDPool.SpawnGO(aComponent.gameObject.scene, "duoxiao列消");
    }

    public static GameObject SpawnLX行消(this Component aComponent)
    {
        return DDPool.SpawnGO(aComponent.gameObject.scene, "duoxiao行消");
    }

    public static GameObject SpawnLX斜消(this Component aComponent)
    {
        return DDPool.SpawnGO(aComponent.gameObject.scene, "duoxiao斜消");
    }


    public static GameObject SpawnLX单消道具(this Component aComponent)
    {
        // The two prop effects use the keys "1000t" and "002", which do not follow the duoxiao
        // naming.
        return DDPool.SpawnGO(aComponent.gameObject.scene, "1000t");
    }

    public static GameObject SpawnLX多消道具(this Component aComponent)
    {
        return DDPool.SpawnGO(aComponent.gameObject.scene, "002");
    }

    public static GameObject SpawnLX反斜消(this Component aComponent)
    {
        return DDPool.SpawnGO(aComponent.gameObject.scene, "duoxiao反斜消");
    }


    public static AudioSource SpawnCDDJSY菜单点击声音(this Component aComponent)
    {
        // This uses the same key as SpawnAS点击按钮声音 but scopes the spawn to the caller's scene.
        return DDPool.SpawnAS(aComponent.gameObject.scene, "Audio点击按钮");
    }

    public static AudioSource SpawnAS点击按钮声音()
    {
        return DDPool.SpawnAS("Audio点击按钮");
    }

    public static AudioSource SpawnAS点击物体声音()
    {
        return DDPool.SpawnAS("Audio点击物体");
    }

    public static AudioSource SpawnAS失败声音()
    {
        return DDPool.SpawnAS("Audio失败");
    }

    public static AudioSource SpawnAS消除声音()
    {
        return DDPool.SpawnAS("Audio消除物体");
    }

    public static AudioSource SpawnAS炸弹爆炸声音()
    {
        return DDPool.SpawnAS("Audio炸弹爆炸");
    }

    public static AudioSource SpawnAS过关声音()
    {
        return DDPool.SpawnAS("Audio过关");
    }

    public static AudioSource SpawnAS放下物体声音()
    {
        return DDPool.SpawnAS("Audio放下物体");
    }


    public static void SpawnASBackgroundMusic背景声音()
    {
        // The menu track and the in-game track below both pass true for the two PlayMusic flags.
        DDPool.PlayMusic("Audio首页背景", true, true);
    }

    public static void Game背景音()
    {
        DDPool.PlayMusic("Audio游戏背景", true, true);
    }

    public static void StopBackgroundMusic背景声音()
    {
        DDPool.StopMusic();
    }





    public static AudioSource YanHua烟花爆炸()
    {
        return DDPool.SpawnAS("Audio烟花爆炸");
    }

    public static AudioSource YanHua烟花上升()
    {
        return DDPool.SpawnAS("Audio烟花上升");
    }



    public static AudioSource LevelUp棋子下压()
    {
        return DDPool.SpawnAS("Audio棋子下压");
    }

    public static AudioSource LevelUp棋子旋转()
    {
        return DDPool.SpawnAS("Audio棋子旋转");
    }

    public static AudioSource LevelUp字()
    {
        return DDPool.SpawnAS("AudiolevelUp字");
    }



    public static AudioSource SignIn签到()
    {
        return DDPool.SpawnAS("AudioSIGNIN签到");
    }




    public static AudioSource Dao倒计时()
    {
        return DDPool.SpawnAS("Audio倒计时");
    }



    public static AudioSource DaoJu行列消()
    {
        // Row clears and column clears share the single key Audio多消.
        return DDPool.SpawnAS("Audio多消");
    }

    public static AudioSource DaoJu单个消()
    {
        return DDPool.SpawnAS("Audio单消");
    }



    public static AudioSource Kuang框进出()
    {
        return DDPool.SpawnAS("Audio框进出");
    }

    public static AudioSource Kuang棋子消()
    {
        return DDPool.SpawnAS("Audio多道具棋子消");
    }

    public static AudioSource Kuang倒计时2()
    {
        return DDPool.SpawnAS("Audio倒计时2");
    }

    public static AudioSource AddTime5()
    {
        return DDPool.SpawnAS("AudioAddTime5");
    }

    public static AudioSource tongxiao同消()
    {
        return DDPool.SpawnAS("Audio同消");
    }

    public static AudioSource Get获取道具()
    {
        // These two keys have no Audio prefix, unlike the other sound keys.
        return DDPool.SpawnAS("Get获取道具");
    }

    public static AudioSource Get获取道具1()
    {
        return DDPool.SpawnAS("Get获取道具1");
    }

    public static void Stop所有声音()
    {
        DDPool.GetAudioEnabled();
    }


    public static ParticleSystem SpawnCDLZ菜单粒子(this Component aComponent)
    {
        // This is the only helper that returns a ParticleSystem; it also scopes the spawn to the
        // caller's scene.
        return DDPool.SpawnPS(aComponent.gameObject.scene, "菜单粒子");
    }


    public static void Despawn(this Component aComponent)
    {
        // Both overloads pass the transform, so a Component and a GameObject go back to the pool
        // through the same call.
        RENLAVO.DDPool.Despawn(aComponent.transform);
    }

    public static void Despawn(this GameObject aGameObject)
    {
        RENLAVO.DDPool.Despawn(aGameObject.transform);
    }
}
