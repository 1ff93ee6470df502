/*
 * Turns a JSON array into a typed list of DTOs, choosing each element's class from its "type"
 * property. ParseJson gives the array to Json.NET with DTOConverter. The converter's base class
 * loads each element as a JObject, and Create deserializes it again as FieldDTO, FieldGroupDTO or
 * FieldTypeDTO. Any failure is logged and becomes an empty list, so callers get neither null nor
 * an exception.
 */
using log4net;
using MYLetterPlugin.Common.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace MYLetterPlugin.Common.Behavior
{
    public static class JsonDeserializer
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A JSON null or a parse exception gives a new empty list rather than null; an element
        /// with an unknown "type" stays in the list as a null entry.
        /// </summary>
        public static List<T> ParseJson<T>(string json) where T : DTO
        {
            try
            {
                var dtoList = JsonConvert.DeserializeObject<List<T>>(json, new DTOConverter());
                log.InfoFormat("ParseJson list elements of type {0}: {1};", typeof(T), DTO.ListToString(dtoList));
                return dtoList != null ? dtoList : new List<T>();
            }
            catch (Exception e)
            {
                log.ErrorFormat("ParseJson excetpion caught: {0} {1};", e, e.Message);
                return new List<T>();
            }
        }
    }

    internal sealed class DTOConverter : JsonConverterCreator<DTO>
    {
        protected override DTO Create(Type objectType, JObject jObject)
        {
            string json = jObject.ToString();
            // If an element has no "type" property, this line throws; ParseJson catches that, so
            // the whole list comes back empty.
            switch (jObject["type"].ToString())
            {
                case "FieldDTO":
                    // These inner calls pass no converter: each concrete type is also a DTO, so
                    // passing DTOConverter would send the same object back to Create. Json.NET
                    // fills the constructor parameters from properties with matching names.
                    return JsonConvert.DeserializeObject<FieldDTO>(json);
                case "FieldGroupDTO":
                    return JsonConvert.DeserializeObject<FieldGroupDTO>(json);
                case "FieldTypeDTO":
                    return JsonConvert.DeserializeObject<FieldTypeDTO>(json);
            }
            return null;
        }

        private bool FieldExists(string fieldName, JObject jObject)
        {
            return jObject[fieldName] != null;
        }
    }

    internal abstract class JsonConverterCreator<T> : JsonConverter  where T : DTO
    {
        protected abstract T Create(Type objectType, JObject jObject);

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader,
                                        Type objectType,
                                        object existingValue,
                                        JsonSerializer serializer)
        {
            // A JSON null element stays null instead of reaching JObject.Load, which needs an
            // object.
            if (reader.TokenType == JsonToken.Null)
                return null;
            var jObject = JObject.Load(reader);
            return Create(objectType, jObject);
        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override void WriteJson(JsonWriter writer,
                                        object value,
                                        JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
