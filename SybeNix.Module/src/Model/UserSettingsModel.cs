/*
 * Shared settings object (Instance) with defaults of auto start on and Unit In; Unit is written to
 * JSON as its name rather than as a number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SybeNix.Module.Enum;

namespace SybeNix.Module.Model
{
    public class UserSettingsModel
    {
        public static UserSettingsModel Instance { get; set; } = new UserSettingsModel();

        public bool IsAutoStart { get; set; } = true;

        [JsonConverter(typeof(StringEnumConverter))]
        public Unit Unit { get; set; } = Unit.In;
    }
}
