/*
 * Unit tests for the common layer. They cover JSON parsing into DTOs picked by each record's type
 * field and building filtered request addresses on a RestClient.
 */
using System.Collections.Generic;
using MYLetterPlugin.Common.Behavior;
using MYLetterPlugin.Common.Data;
using MYLetterPlugin.Common.Rest;
using Xunit;

namespace MYLetterPlugin.Tests
{
    public class CommonTests
    {
        [Fact]
        public void ParseJsonPicksEachRecordTypeAndGivesEmptyListOnErrors()
        {
            List<DTO> list = JsonDeserializer.ParseJson<DTO>("[{type:'FieldTypeDTO',key:'M',title:'Modtager',prefix:'M_'},"
                + "{type:'FieldGroupDTO',key:'g',title:'Gruppe',fields:[]},"
                + "{type:'FieldDTO',key:'by',title:'By',description:'',fieldType:{key:'M',title:'Modtager',prefix:'M_'}},{type:'Andet'}]");
            Assert.Equal("M_", ((FieldTypeDTO)list[0]).Prefix);
            Assert.IsType<FieldGroupDTO>(list[1]);
            // MergeFieldTag joins the field type's prefix and the field's key: 'M_' + 'by' gives
            // 'M_by'.
            Assert.Equal("M_by", ((FieldDTO)list[2]).MergeFieldTag);
            // A record of an unknown type stays in the list as null, while a record with no type
            // at all (next line) gives an empty list, as does text that isn't JSON.
            Assert.Null(list[3]);
            Assert.Empty(JsonDeserializer.ParseJson<DTO>("[{key:'by',title:'By'}]"));
            Assert.Empty(JsonDeserializer.ParseJson<DTO>("ikke json"));
        }

        [Fact]
        public void CreateFilteredRequestStringAddsOnlyAGivenFilter()
        {
            RestClient client = new RestClient("http://127.0.0.1/s/rest/mergeContent");
            Assert.Equal("http://127.0.0.1/s/rest/mergeContent/getFilteredMergeFieldAndGroupList?filter=by",
                client.CreateFilteredRequestString(RestClient.GET_MERGE_FIELDS, "by"));
            // An empty filter leaves out the ?filter= part entirely.
            Assert.Equal("http://127.0.0.1/s/rest/mergeContent/getFilteredMergeFieldAndGroupList",
                client.CreateFilteredRequestString(RestClient.GET_MERGE_FIELDS, ""));
        }
    }
}
