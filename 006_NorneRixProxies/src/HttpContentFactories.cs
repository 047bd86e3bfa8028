/*
 * Three singleton factories turn an input object into HTTP request content: raw bytes, a
 * form-encoded body or a JSON string. Each throws ArgumentException on unusable input before
 * building anything.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using NorneRix.Communication;

namespace NorneRix.Proxies
{
    internal class ByteArrayContentFactory : IHttpContentFactory
    {
        public static readonly ByteArrayContentFactory Instance = new ByteArrayContentFactory();

        private ByteArrayContentFactory()
        {
        }

        public HttpContent GetContent(object input)
        {
            // The as-cast yields null for both null input and any non-byte[] object, so one check
            // covers both.
            var dataBytes = input as byte[];
            if (dataBytes == null)
            {
                throw new ArgumentException("input");
            }

            return new ByteArrayContent(dataBytes);
        }
    }

    internal class FormUrlEncodedContentFactory : IHttpContentFactory
    {
        public static readonly FormUrlEncodedContentFactory Instance = new FormUrlEncodedContentFactory();

        private FormUrlEncodedContentFactory()
        {
        }

        public HttpContent GetContent(object input)
        {
            if (input == null)
            {
                throw new ArgumentException("input");
            }

            // The only pair has an empty key, so the body is "=" plus the URL-encoded ToString()
            // text; input 5 gives "=5".
            return new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("", input.ToString())
            });
        }
    }

    internal class StringContentFactory : IHttpContentFactory
    {
        public static readonly StringContentFactory Instance = new StringContentFactory();

        private StringContentFactory()
        {
        }

        public HttpContent GetContent(object input)
        {
            if (input == null)
            {
                throw new ArgumentException("input");
            }

            // Encoding.Unicode is UTF-16, and StringContent adds that charset to the
            // application/json content type.
            return new StringContent(JsonHelper.ToJson(input), Encoding.Unicode, "application/json");
        }
    }
}
