/*
 * Splits a comma-separated string into server name, server path and request path; fewer than three
 * fields throws.
 */
using System;
using LitJson;
using System.Security.Cryptography;

public class LoginAddressData
{
	public string serverName = "";
	public string serverPath = "";
	public string reqPath = "";

	public LoginAddressData(string info)
	{
		string[] resSplit = info.Split(',');

		serverName = resSplit[0];
		serverPath = resSplit[1];
		reqPath = resSplit[2];
	}
}
