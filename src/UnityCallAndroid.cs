/*
 * Static wrappers over AndroidJavaClass: each call opens the named Java class, invokes or reads
 * one static member, and disposes the handle before returning.
 */
using UnityEngine;
using LitJson;

public class UnityCallAndroid
{

	public static T callStatic<T>(string javaClassName, string methodName, params object[] args)
	{
		using (AndroidJavaClass jclass = new AndroidJavaClass(javaClassName))
		{
			return jclass.CallStatic<T>(methodName, args);
		}
	}


	public static void callStatic(string javaClassName, string methodName, params object[] args)
	{
		using (AndroidJavaClass jclass = new AndroidJavaClass(javaClassName))
		{
			jclass.CallStatic(methodName, args);
		}
	}

	/// <summary>
	/// methodName goes to GetStatic, so it must name a static field.
	/// </summary>
	public static T getStatic<T>(string javaClassName, string methodName)
	{
		using (AndroidJavaClass jclass = new AndroidJavaClass(javaClassName))
		{
			return jclass.GetStatic<T>(methodName);
		}
	}
}
