// Stand-in for the device plug-in's UM_ShareUtility: sharing and mail, only printed.
using System;
using UnityEngine;

public static class UM_ShareUtility
{
	public static void ShareMedia(string caption, string message, Texture2D texture)
	{
		string image = texture ? texture.width + "x" + texture.height : "no image";
		Console.WriteLine("[Share] ShareMedia " + caption + " " + message + " " + image);
	}

	public static void SendMail(string subject, string body, string recipients)
	{
		Console.WriteLine("[Share] SendMail " + subject + " " + body + " " + recipients);
	}
}
