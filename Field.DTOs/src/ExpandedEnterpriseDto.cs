/*
 * Describes an enterprise with its name, header image, ERP type, and lists of feature flags,
 * settings and endpoint version info. EnterpriseFeatureDto and EnterpriseSettingDto are the
 * element types of the first two lists, and each carries its owning EnterpriseId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Field.DTOs.Enums;

namespace Field.DTOs
{
    public class EnterpriseDto
    {
        public Guid? ClientId { get; set; }
        public int Id { get; set; }
        public List<EnterpriseFeatureDto> Features { get; set; }
        public long? HeaderImageId { get; set; }
        [MaxLength(int.MaxValue)]
        public string HeaderImageUrl { get; set; }
        [MaxLength(255)]
        public string Name { get; set; }
        public List<EnterpriseSettingDto> EnterpriseSettings { get; set; }
        public List<ApplicationEndpointInfo> ApplicationEndpointVersionInfo { get; set; }
        public ERPType ERPType { get; set; }
    }

    public class EnterpriseFeatureDto
    {
        public int EnterpriseId { get; set; }
        /// <summary>
        /// Each feature is identified by an unbounded string key and switched on or off by Enabled.
        /// </summary>
        [MaxLength(int.MaxValue)]
        public string Key { get; set; }
        public bool Enabled { get; set; }
    }

    public class EnterpriseSettingDto
    {
        public int Id { get; set; }
        /// <summary>
        /// This is nullable, so a setting need not name a data store.
        /// </summary>
        public int? DataStoreId { get; set; }
        [MaxLength(100)]
        public string SettingName { get; set; }
        [MaxLength(int.MaxValue)]
        public string SettingValue { get; set; }
        public int EnterpriseId { get; set; }
    }
}
