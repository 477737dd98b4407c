/*
 * Turns head images into textures. setHead reads a Base64 text asset named Head from Resources and
 * decodes it as a picked image, and loadHead reads a file from persistentDataPath and encodes it
 * as PNG.
 */
using UnityEngine;
using System.Collections;
using com.hawk.model;

/// <summary>
/// Android原生函数调用C#
/// </summary>
public class NativeCallUnity : MonoBehaviour {

    //测试头像选取
    private void setHead(string fileName)
    {
        TextAsset t = Resources.Load<TextAsset>("Head");
        pickImageWithBase64(t.text);

    }

    /// <summary>  
    /// 解析NativeCallUnity.pickImageWithBase64传过来的图片编码  
    /// </summary>  
    /// <param name="data"></param>  
    private void pickImageWithBase64(string data)
    {
        Texture2D texture = Tools.Base64StringToTexture2D(data);
    }

    /// <summary>  
    /// 根据图片路径读取图片并转码为PNG  
    /// </summary>  
    /// <param name="fileName"></param>  
    /// <returns></returns>  
    IEnumerator loadHead(string fileName)
    {
       
        string path = "file:///" + Application.persistentDataPath + "/" + fileName;
        WWW www = new WWW(path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            Texture2D texture = www.texture;
            byte[] textureByte = texture.EncodeToPNG();
        }
        else
        {
            Debug.Log("上传玩家头像出错 URL=" + fileName);
        }
    }
}
