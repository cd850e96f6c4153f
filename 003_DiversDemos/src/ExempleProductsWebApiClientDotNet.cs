/*
 * Talks to a local product web API through one HttpClient and converts JSON to and from the
 * product classes with JavaScriptSerializer. Every call blocks on `.Result`, so the methods run
 * synchronously and failures surface as exceptions. Create one instance, call the methods, then
 * Dispose it to release the client.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Script.Serialization;
using System.Dynamic;
using System.Collections;

namespace DiversDemos
{
	internal class ExempleProductsWebApiClientDotNet : IDisposable
	{
		private JavaScriptSerializer Serialiseur;
		private HttpClient Client;

		public ExempleProductsWebApiClientDotNet()
		{
			Serialiseur = new JavaScriptSerializer();

			Client = new HttpClient();
			// The trailing slash makes relative paths like "1" resolve to
			// …/ExempleProductsWebApi/1; without it the last segment would be replaced.
			Client.BaseAddress = new Uri("http://localhost:52599/api/ExempleProductsWebApi/");
			Client.DefaultRequestHeaders.Accept.Clear();
			Client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
		}

		public IList<ProduitDeListe> ListerProduits()
		{
			HttpResponseMessage reponse = Client.GetAsync(string.Empty).Result;
			reponse.EnsureSuccessStatusCode();
			String données = reponse.Content.ReadAsStringAsync().Result;
			return Serialiseur.Deserialize<List<ProduitDeListe>>(données);
		} 

		public ProduitDetaillé LireProduit(int id)
		{
			// GetStringAsync itself throws on a non-success status, so no explicit status check is
			// needed here.
			String données = Client.GetStringAsync(id.ToString()).Result;
			return Serialiseur.Deserialize<ProduitDetaillé>(données);
		}

		public Uri AjouterProduit(ProduitDeListe p)
		{
			String données = Serialiseur.Serialize(p);
			HttpResponseMessage reponse = Client.PostAsync(string.Empty,
				new StringContent(données, Encoding.UTF8, "application/json")).Result;
			reponse.EnsureSuccessStatusCode();

			// The response body holds the stored product, whose server-assigned id is copied back
			// into the caller's object.
			ProduitDeListe nouveauProduit = Serialiseur.Deserialize<ProduitDeListe>(reponse.Content.ReadAsStringAsync().Result);
			p.ProductId = nouveauProduit.ProductId;

			// This is null if the server sends no Location header.
			return reponse.Headers.Location;
		}

		public void Dispose()
		{
			Client.Dispose();
		}
	}
}
