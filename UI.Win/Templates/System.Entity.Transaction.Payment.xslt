<?xml version="1.0" encoding="utf-8"?>
<!-- 收付单：见 Transaction.xslt -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="Transaction.xslt" />
  <xsl:variable name="caption">收付单</xsl:variable>
  <xsl:variable name="header" select="'CompanyName:往来单位;'" />
  <xsl:variable name="columns" select="'RowNo:行号;AccountName:资金账户;Explanation:摘要;CurrencyName:货币;ExchangeRate:汇率;Amount:金额;'" />
  <xsl:variable name="totals" select="'Amount:金额;'" />
</xsl:stylesheet>
