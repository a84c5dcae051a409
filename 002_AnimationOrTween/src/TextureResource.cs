/*
 * Resource subclass that, after the base implement succeeds, passes the downloaded texture to
 * parse, which does nothing unless overridden.
 */
using UnityEngine;

//贴图
public class TextureResource : Resource
{
    public TextureResource(string name, string url) : base(name, url)
    {

    }

    //实现资源加载
    public override bool implement()
    {
        //调用自己的父类的方法
        if (base.implement())
        {
            //拿到资源数据调用入口
            parse(www.texture);
            return true;
        }
        return false;
    }

    public virtual void parse(Texture2D texture)
    {

    }
}
