//Small client in place of the Parse .NET SDK, which NuGet does not serve: saves objects to a Parse server over its REST API
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	//The scene gives the server's address and the application id here
	public class ParseInitializeBehaviour : MonoBehaviour
	{
		public string applicationID;
		public string server;
		internal static ParseInitializeBehaviour m_settings;
		void Start()
		{
			m_settings = this;
		}
	}

	public class ParseObject
	{
		private static HttpClient m_http = new HttpClient();
		private string m_className;
		private Dictionary<string, object> m_fields = new Dictionary<string, object>();
		public string ObjectId;
		public ParseObject(string className)
		{
			m_className = className;
		}
		public object this[string key]
		{
			set { m_fields[key] = value; }
		}
		//Sent before it returns; a failed save is a failed task
		public Task SaveAsync()
		{
			try
			{
				HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, ParseInitializeBehaviour.m_settings.server + "/classes/" + m_className);
				request.Headers.Add("X-Parse-Application-Id", ParseInitializeBehaviour.m_settings.applicationID);
				request.Content = new StringContent(JsonSerializer.Serialize(m_fields), Encoding.UTF8, "application/json");
				HttpResponseMessage response = m_http.Send(request).EnsureSuccessStatusCode();
				ObjectId = JsonDocument.Parse(response.Content.ReadAsStream()).RootElement.GetProperty("objectId").GetString();
				Debug.Log("Parse: saved " + m_className + " " + ObjectId);
				return Task.CompletedTask;
			}
			catch(Exception e)
			{
				Debug.Log("Parse: " + e.Message);
				return Task.FromException(e);
			}
		}
	}
}
